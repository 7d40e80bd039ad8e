/*
 * Runs a short intro: this object slides to z = 0 over five seconds while the rotator spins, then
 * the real car replaces its dummy, is detached, handed to physics and player control, and the
 * camera is aimed at it.
 */
using UnityEngine;

public class IntroScript : MonoBehaviour {
	
	public GameObject _car;
	
	public GameObject _carDummy;
	
	public GameObject _objRotator;
	
	// Use this for initialization
	void Start () {
		
		// iTween calls OnReachingPoint on this same object when the linear move ends, so the
		// hand-off runs once, after the move.
		iTween.MoveTo(gameObject,iTween.Hash("z",0,"time",5f,"easetype",iTween.EaseType.linear,"oncomplete","OnReachingPoint","oncompletetarget",gameObject));
	}
	
	// Update is called once per frame
	void Update () {
	
		_objRotator.transform.Rotate(0,1000 * Time.deltaTime , 0);
		
	}
	
	void OnReachingPoint (){
		_car.SetActive(true);
		_carDummy.SetActive(false);
		
		
		_car.transform.parent =null;
		_car.GetComponent<Rigidbody>().isKinematic =false;
		_car.GetComponent<Rigidbody>().useGravity =true;
		
		_car.GetComponent<RCC_CarControllerV3>().canControl =true;
		
		_car.GetComponent<VehicleController>()._camScript.ChangeTarget(_car.transform);
		_car.GetComponent<VehicleController>()._camScript.UpdateCameraDistanceVal(10);
		_car.GetComponent<VehicleController>()._camScript.UpdateCameraHeightVal(6);
	}
	
}
