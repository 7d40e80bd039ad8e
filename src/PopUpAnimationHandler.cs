/*
 * Plays a pop-up's entry: the background fades in over 0.15 s, then each listed button scales up
 * from zero, 0.15 s apart, and the given game state is published unless it is None. The exit
 * waits, then deactivates the object. Both are coroutines that the caller must start.
 */
using UnityEngine;
using System.Collections;

public class PopUpAnimationHandler : MonoBehaviour {

	public CanvasGroup canvas_BG;
	public GameObject[] obj_ScalingButtons;
	
	/// <summary>
	/// Alpha and scales are zeroed before the delay, so nothing shows at full size while it waits.
	/// </summary>
	public IEnumerator EntryAnimation(eGameState mst,float delay = 0){
		if(canvas_BG){
			canvas_BG.alpha = 0;
		} 
		
		foreach (GameObject _obj in obj_ScalingButtons) {
			_obj.transform.localScale = Vector3.zero;
		}
		
		yield return new WaitForSeconds (delay);
		
		if(canvas_BG){
			iTween.ValueTo(gameObject,iTween.Hash("from",0f,"to",1,"time",0.15f,"onupdate","UpdateBGCanvas","onupdatetarget",gameObject));
		} 
		
		yield return new WaitForSeconds (0.15f);
		
		foreach (GameObject _obj in obj_ScalingButtons) {
			iTween.ScaleTo(_obj,iTween.Hash("scale",Vector3.one,"easetype",iTween.EaseType.easeOutBack,"time",0.25f,"islocal",true));
			
			yield return new WaitForSeconds (0.15f);
		}
		
		yield return new WaitForSeconds (0.15f);
		
		if(mst != eGameState.None){
			StaticVariables.mGameState = mst;
		}
	}
	
	public void UpdateBGCanvas(float val){
		canvas_BG.alpha = val;
	}
	
	public IEnumerator ExitAnimation(float delay = 0){
		
		yield return new WaitForSeconds (delay);
		
		gameObject.SetActive(false);
	}
}
