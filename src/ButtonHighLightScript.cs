/*
 * After delayTime, starts a looping iTween scale animation on this object: a repeating punch, or a
 * ping-pong scale from scalevalue when LoadDefualtAnim is set.
 */
using UnityEngine;
using System.Collections;

public class ButtonHighLightScript : MonoBehaviour {

    [SerializeField]private bool isLocal = false;
    [SerializeField]private float changeAmount = 0.1f;
    [SerializeField]private float totalTime = 0.25f;
    [SerializeField]private float delayTime = 0.25f;
	public bool LoadDefualtAnim;
	public Vector3 scalevalue;
	
	void Start()
	{
		if(!LoadDefualtAnim)
			StartCoroutine (StartWithDelay());
		else
			StartCoroutine (AnimateSomethingElse());
	}
	
	/// <summary>
	/// Each punch cycle lasts totalTime * 2, which is 0.5 s with the default 0.25 s, and repeats
	/// indefinitely.
	/// </summary>
	IEnumerator StartWithDelay()
	{
		yield return new WaitForSeconds(delayTime);
		
		//punchscale method for recycle animation effect..
		
		iTween.PunchScale(this.gameObject,iTween.Hash("amount", Vector3.one * changeAmount, "time", totalTime * 2,"islocal",true,"looptype",iTween.LoopType.loop));
	}
	/// <summary>
	/// Scales from scalevalue to the current scale over totalTime and back, so scalevalue sets one
	/// end of the pulse.
	/// </summary>
	IEnumerator AnimateSomethingElse()
	{
		yield return new WaitForSeconds(delayTime);
		
		//scalefrom method for pingpongscale animation effect
		iTween.ScaleFrom(this.gameObject,iTween.Hash("scale", scalevalue, "time", totalTime,"EaseType",iTween.EaseType.linear,"islocal",true,"looptype",iTween.LoopType.pingPong));
	}
	
}
