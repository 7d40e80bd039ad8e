/*
 * Tunes a vehicle's camera, engine and UI by the names of the trigger volumes it enters. Ramp and
 * jump triggers set the follow camera's distance and height from _cameraVal, change the car
 * controller's max speed, and double or halve its RPM and torque. A jump entry starts an airtime
 * counter that Update advances and a later collision stops. A jump exit arms a level-complete
 * check in Update, which does nothing outside the GamePlay state.
 */
using System.Collections;
using UnityEngine;
[System.Serializable]
public class CameraValues
{
    public float _fDistance;

    public float _fHeight;
}

public class VehicleController : MonoBehaviour
{
    public CameraSmoothFollow _camScript;

    private RCC_CarControllerV3 _scr;

    public int iVehicleNo;

    /// <summary>
    /// Needs at least three entries: index 0 for ramp entry, 1 for ramp exit and 2 for both jump
    /// triggers. Fewer entries throw IndexOutOfRangeException when those triggers are hit.
    /// </summary>
    public CameraValues[] _cameraVal;

    public Transform _carOpenPos;

    public GameObject _carDOOR;

    public GameObject DummyPlayerInCar;

    /// <summary>
    /// True from the ramp exit that doubled the engine values until the jump entry that halves them
    /// again.
    /// </summary>
    private bool isSpeedChanged = false;

    private bool CheckForCollisionSounds = false;

    private float Val = 0f;

    private bool isStartAirtime = false;

    private float timerVal = 0f;

    private bool isCheckForLevelComplete = false;

    // Use this for initialization
    void Start()
    {
        _scr = GetComponent<RCC_CarControllerV3>();

        if (StaticVariables.mDeviceQuality != eDEVICEQUALITY.Low)
        {

        }
    }

    private void UpdateNosValue() { }

    private void OnTriggerEnter(Collider _col)
    {
        // Names are matched by substring in this order, so a collider whose name contains several
        // keys runs only the first matching branch.
        if (_col.name.Contains("RampEntryCamera"))
        {
            _camScript.UpdateCameraDistanceVal(_cameraVal[0]._fDistance);
            _camScript.UpdateCameraHeightVal(_cameraVal[0]._fHeight);
            GetComponent<RCC_CarControllerV3>().maxspeed = 120;
        }
        else if (_col.name.Contains("RampExitCamera"))
        {
            _camScript.UpdateCameraDistanceVal(_cameraVal[1]._fDistance);
            _camScript.UpdateCameraHeightVal(_cameraVal[1]._fHeight);
            GetComponent<RCC_CarControllerV3>().maxspeed = 300;
            // Doubles the RPM and torque values once until the next jump entry scales them back,
            // however often the car passes a ramp exit before it.
            if (!isSpeedChanged)
            {
                isSpeedChanged = true;
                GetComponent<RCC_CarControllerV3>().minEngineRPM = GetComponent<RCC_CarControllerV3>().minEngineRPM * 2;
                GetComponent<RCC_CarControllerV3>().maxEngineRPM = GetComponent<RCC_CarControllerV3>().maxEngineRPM * 2;
                GetComponent<RCC_CarControllerV3>().engineTorque = GetComponent<RCC_CarControllerV3>().engineTorque * 2;
            }
        }
        else if (_col.name.Contains("JumpEntryCamera"))
        {
            // The jump entry pulls the camera further back and up. For example, distance 8 and
            // height 3 in entry 2 become 18 and 8. The jump exit restores the plain values.
            _camScript.UpdateCameraDistanceVal(_cameraVal[2]._fDistance + 10);
            _camScript.UpdateCameraHeightVal(_cameraVal[2]._fHeight + 5);
            if(isSpeedChanged)
            {
                isSpeedChanged = false;
                // Max speed is set to 200 only after a ramp exit. Otherwise it keeps its last
                // value.
                GetComponent<RCC_CarControllerV3>().maxspeed = 200;
                // RPM and torque are halved, returning to their values before the ramp exit.
                GetComponent<RCC_CarControllerV3>().minEngineRPM = GetComponent<RCC_CarControllerV3>().minEngineRPM / 2;
                GetComponent<RCC_CarControllerV3>().maxEngineRPM = GetComponent<RCC_CarControllerV3>().maxEngineRPM / 2;
                GetComponent<RCC_CarControllerV3>().engineTorque = GetComponent<RCC_CarControllerV3>().engineTorque / 2;
            }
            CheckForCollisionSounds = true;
            AirTimeStart();
        }
        else if (_col.name.Contains("JumpExitCamera"))
        {
            _camScript.ChangeModeOfCamera(CameraSmoothFollow.eCameraMode.MoveCamera, null);
            _camScript.UpdateCameraDistanceVal(_cameraVal[2]._fDistance);
            _camScript.UpdateCameraHeightVal(_cameraVal[2]._fHeight);
            InGameUIHandler.Instance.DisableInGameUI();

            // Nothing in this component clears this flag, so Update keeps checking it from now on.
            isCheckForLevelComplete = true;
        }
        else if (_col.name.Contains("Booster"))
        {
        }
        else if (_col.name.Contains("MyChar"))
        {
            InGameUIHandler.Instance.OnTriggerCarEnter(iVehicleNo, this.gameObject);
        }
        else if (_col.name.Contains("ShakeCamCollider"))
        {
            Camera cam = _camScript.gameObject.GetComponent<Camera>();
            cam.enabled = false;
            // The trigger's parent must carry both a Camera and a ShakeCam. The main camera stays
            // off until the coroutine switches it back on.
            _col.transform.parent.GetComponent<Camera>().enabled = true;
            _col.transform.parent.GetComponent<ShakeCam>().ShakeTheCam(0.2f);
            StartCoroutine(DeactiveShakeCam(_col.transform.parent.GetComponent<Camera>()));
        }
    }
    IEnumerator DeactiveShakeCam(Camera cam)
    {
        // WaitForSeconds uses scaled time, so a changed Time.timeScale lengthens or shortens the
        // shake view.
        yield return new WaitForSeconds(1);
        cam.enabled = false;
        _camScript.gameObject.GetComponent<Camera>().enabled = true;
    }
    private void OnTriggerExit(Collider _col)
    {
        // Leaving a player trigger matters only while vehicles are being chosen.
        if (StaticVariables.mGameState != eGameState.VehicleSelection)
            return;

        if (_col.name.Contains("MyChar"))
        {
            InGameUIHandler.Instance.OnTriggerCarExit();
        }
    }

    private void OnCollisionEnter()
    {
        // Landing ends the airtime only after more than 0.1 seconds have accumulated, so contacts
        // right after takeoff do not stop it. Each jump entry counts from 0 again.
        if (Val >0.1f && isStartAirtime)
        {
            isStartAirtime = false;
            InGameUIHandler.Instance.DisableAirTime();
        }
        else if (CheckForCollisionSounds && (StaticVariables.mGameState == eGameState.GamePlay))
        {
            CheckForCollisionSounds = false;
            if (SoundsHandler.Instance)
            {
                SoundsHandler.Instance.OnPlayEffect(eEffectSoundSource.ArrowHit);
            }
        }
    }

    public void AirTimeStart()
    {
        InGameUIHandler.Instance.EnableAirTime();
        // Val restarts at 0, so the 0.1 second landing threshold counts from each new jump entry.
        Val = 0;
        isStartAirtime = true;
    }

    void Update()
    {
        if (StaticVariables.mGameState != eGameState.GamePlay)
            return;

        if (isStartAirtime)
        {
            // Airtime advances only in the GamePlay state, so pausing the state pauses the
            // counter.
            Val = Val + Time.deltaTime;
            InGameUIHandler.Instance.UpdateAirTime(Val);
        }
        if(isCheckForLevelComplete)
        {
            timerVal += Time.deltaTime;
            float _speed = GetComponent<RCC_CarControllerV3>().speed;
            // The level completes when the car slows to 10 or less or more than 5 seconds pass
            // after the jump exit. Setting the state to None makes Update return early on later
            // frames, so ShowLCPage starts only once.
            if (_speed <= 10 || timerVal > 5)
            {
                StaticVariables.mGameState = eGameState.None;
                StartCoroutine(InGameUIHandler.Instance.ShowLCPage(0.5f));
            }
        }
    }
}
