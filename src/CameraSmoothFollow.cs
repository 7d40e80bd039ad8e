/*
 * Places and aims the camera each frame relative to a target transform, choosing the placement by
 * the current mode. LateUpdate reads the mode, target, height, distance and side offset. The
 * public methods change those values either at once or through an iTween value tween that writes
 * back through ChangeDistance and ChangeHeight. OnCameraButtonChnageCameraPoint steps through the
 * modes in a fixed cycle and sets each mode's values before switching to it. The static field
 * gives access to the instance that last ran Awake.
 */
using UnityEngine;
using System.Collections;

public class CameraSmoothFollow : MonoBehaviour
{

    /// <summary>
    /// Assigned in Awake, so with several instances it refers to whichever one woke last.
    /// </summary>
    public static CameraSmoothFollow _instance;
    public enum eCameraMode
    {
        MoveCamera,
        StaticCamera,
        CP1,
        CP2,
        CP3,
        CP4,
        CP5,
        CP6,

    }
    /// <summary>
    /// LateUpdate has branches only for MoveCamera, StaticCamera and CP1 to CP4; in any other mode
    /// the camera is left where it is.
    /// </summary>
    public eCameraMode mMode = eCameraMode.MoveCamera;


    public Transform target;
    /// <summary>
    /// Velocity state that Mathf.SmoothDampAngle reads and updates from frame to frame; the
    /// MoveCamera and CP2 branches share it.
    /// </summary>
    float yVelocity = 0.0F;
    public float smooth = 0.01f;
    public float height = 0f;
    public float distance = 25f;
    /// <summary>
    /// Sideways offset along the target's right axis; only the CP2 branch reads it.
    /// </summary>
    float DiffCamX;
    float DiffCamZ;


    void Awake()
    {
        _instance = this;
    }

    // Update is called once per frame
    void LateUpdate()
    {
        // LateUpdate runs after every Update, so the target's movement for this frame is already
        // applied. Example for MoveCamera: with a target yaw of 90, height 0 and distance 25, the
        // offset (0, 0, -25) rotates to (-25, 0, 0). That puts the goal point 25 units behind the
        // target along its facing. At 60 fps the Lerp factor deltaTime * 4 closes about 6.7% of
        // the remaining gap each frame.
        if (mMode == eCameraMode.MoveCamera)
        {
            float wantedRotationAngle = target.eulerAngles.y;
            float currentRotationAngle = transform.eulerAngles.y;

            // Damp the rotation around the y-axis
            currentRotationAngle = Mathf.SmoothDampAngle(currentRotationAngle, wantedRotationAngle, ref yVelocity, smooth);

            // The target position based on the currentRotationAngle needed to move the camera to that position
            Vector3 WantedPosition = target.position;
            WantedPosition += Quaternion.Euler(0, currentRotationAngle, 0) * new Vector3(0, height, -distance);

            // Set to the target position damped with DampTime
            transform.position = Vector3.Lerp(transform.position, WantedPosition, Time.deltaTime * 4f);

            // Always look at the target
            transform.LookAt(target);
        }

        else if (mMode == eCameraMode.StaticCamera)
        {
            transform.LookAt(target);
        }

        else if (mMode == eCameraMode.CP1)
        {
            // Rigidly attached with no smoothing: the camera sits 1.5 units above the target and
            // looks at a point 5 ahead and 1 up.
            transform.position = target.transform.position + target.transform.up * 1.5f;
            transform.LookAt(target.transform.position + target.transform.forward * 5f + target.transform.up * 1f);
        }

        else if (mMode == eCameraMode.CP2)
        {
            float wantedRotationAngle = target.eulerAngles.y;
            float currentRotationAngle = transform.eulerAngles.y;

            // Damp the rotation around the y-axis
            currentRotationAngle = Mathf.SmoothDampAngle(currentRotationAngle, wantedRotationAngle, ref yVelocity, smooth);

            // The target position based on the currentRotationAngle needed to move the camera to that position
            Vector3 WantedPosition = target.position;
            WantedPosition += Quaternion.Euler(0, currentRotationAngle, 0) * new Vector3(0, height, -distance);
            // Uses the same orbit as MoveCamera, shifted by DiffCamX along the target's right and
            // eased faster with factor 10.
            WantedPosition += target.transform.right * DiffCamX;

            // Set to the target position damped with DampTime
            transform.position = Vector3.Lerp(transform.position, WantedPosition, Time.deltaTime * 10f);

            // Always look at the target
            transform.LookAt(target.position + target.transform.up * 2f);
        }

        else if (mMode == eCameraMode.CP3)
        {
            // CP3 and CP4 use fixed offsets in front of the target and ignore height, distance and
            // the side offset.
            transform.position = target.transform.position + target.transform.up * 2f + target.transform.forward * 12f;
            transform.LookAt(target.transform.position + target.transform.up * 1f);
        }
        else if (mMode == eCameraMode.CP4)
        {
            transform.position = target.transform.position + target.transform.up * 4f + target.transform.forward * 15f - target.transform.right * 3f;
            transform.LookAt(target.transform.position + target.transform.up * 1f);
        }
    }

    public void UpdateCameraDistanceVal(float newDis)
    {
        // Tweens distance linearly from its current value to newDis over 2 seconds. iTween calls
        // ChangeDistance by name on this object at each step, so that method must keep its name
        // and its single float parameter.
        Hashtable tweenArgs = iTween.Hash("from", distance, "to", newDis, "time", 2f, "easetype", iTween.EaseType.linear, "onupdate", "ChangeDistance", "onupdatetarget", this.gameObject);
        iTween.ValueTo(this.gameObject, tweenArgs);
    }

    void ChangeDistance(float val)
    {
        distance = val;
    }

    public void UpdateCameraHeightVal(float newDis)
    {
        Hashtable tweenArgs = iTween.Hash("from", height, "to", newDis, "time", 2f, "easetype", iTween.EaseType.linear, "onupdate", "ChangeHeight", "onupdatetarget", this.gameObject);
        iTween.ValueTo(this.gameObject, tweenArgs);
    }

    void ChangeHeight(float val)
    {
        height = val;
    }

    public void ChangeTarget(Transform _newTarget)
    {
        target = _newTarget;
    }

    public void ChangeModeOfCamera(eCameraMode newMode, Transform posTrans = null)
    {
        // Reselecting the current mode does nothing, so posTrans is ignored in that case too.
        if (newMode == mMode)
            return;
        mMode = newMode;
        // Only StaticCamera uses posTrans, and it snaps the camera there once; after that
        // LateUpdate only turns the camera to face the target.
        if (mMode == eCameraMode.StaticCamera && posTrans != null)
        {
            this.gameObject.transform.position = posTrans.position;
        }
    }

    #region Camera Functions

    /// <summary>
    /// Cycles MoveCamera or StaticCamera to CP1, then CP2, CP3, CP4 and back to MoveCamera. The
    /// values here are set by calling ChangeDistance and ChangeHeight directly, so they jump
    /// instead of tweening.
    /// </summary>
    public void OnCameraButtonChnageCameraPoint()
    {
        if (mMode == eCameraMode.MoveCamera || mMode == eCameraMode.StaticCamera)
        {
            mMode = eCameraMode.CP1;
        }
        else if (mMode == eCameraMode.CP1)
        {
            ChangeDistance(0);
            ChangeHeight(20);
            DiffCamX = 15;
            // Changes the field of view of the Camera component on this same object, so that
            // component must be present.
            GetComponent<Camera>().fieldOfView = 45;
            mMode = eCameraMode.CP2;
        }
        else if (mMode == eCameraMode.CP2)
        {
            ChangeDistance(0);
            ChangeHeight(40);
            DiffCamX = 10;
            DiffCamZ = 10;
            GetComponent<Camera>().fieldOfView = 60;
            mMode = eCameraMode.CP3;
        }
        else if (mMode == eCameraMode.CP3)
        {
            mMode = eCameraMode.CP4;
        }
        else if (mMode == eCameraMode.CP4)
        {
            mMode = eCameraMode.MoveCamera;
            // Returns to the orbit with distance 4 and height 10, replacing the field defaults of
            // 25 and 0.
            ChangeDistance(4);
            ChangeHeight(10);
        }
    }

    #endregion
}
