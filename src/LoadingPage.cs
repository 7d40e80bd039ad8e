/*
 * Shows a loading screen: after a two-second delay it starts an async load of the scene named in
 * StaticVariables.str_SceneToLoad, and on each frame while that load exists it fills the bar from
 * the load's progress and cycles dots on the label.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class LoadingPage : MonoBehaviour {

	AsyncOperation _async = null;
	
	string _str = "Loading";
	
	[SerializeField]
	Image _ProgressBarSlider;
	
	public Text txt_Loading1;
	public Text txt_Loading;

	int length;
	float timer;
	
	void Awake() {
		AudioListener.volume = StaticVariables.iSoundStatus;
	}

	// Use this for initialization
	void Start () {
		Invoke("RequestToLoadNextScene",2f);
		_ProgressBarSlider.fillAmount =0;
		txt_Loading1.text = "0 %";
	}
	
	void RequestToLoadNextScene() {
		StartCoroutine(ieRequestToLoadNextScene());
	}
	
	IEnumerator ieRequestToLoadNextScene () {
	
		// With an empty scene name _async stays null, so Update never touches the bar or the
		// label.
		if(StaticVariables.str_SceneToLoad == string.Empty){
			yield break;
		}
		
		_async = Application.LoadLevelAsync(StaticVariables.str_SceneToLoad);
		yield return _async;
		
	}
	
	// Update is called once per frame
	void Update () {
		if(_async != null){
			// The bar runs 0.1 ahead of the load's progress; for example, progress 0.45 gives a
			// fill of 0.55, shown as 55 %.
			_ProgressBarSlider.fillAmount = _async.progress+0.1f ;
			txt_Loading1.text = ""+(int)(_ProgressBarSlider.fillAmount*100)+ " %";
			SetLoadingText();
		}
	}

	void SetLoadingText() {
		timer += Time.deltaTime;
		// Adds one dot every 0.1 seconds, up to three, then goes back to plain Loading on the
		// fourth step.
		if (timer >= .1f) {
			timer = 0;
			length++;
			if (length == 1) {
				_str = "Loading.";
			} else if (length == 2) {
				_str = "Loading..";
			} else if (length == 3) {
				_str = "Loading...";
			} else if (length == 4) {
				length = 0;
				_str = "Loading";
			}
			
			txt_Loading.text = _str;
		}
	}
}
