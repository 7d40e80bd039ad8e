/*
 * Plays a short shrinking punch on a UI element when it is pressed; release does nothing.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ButtonClickAnimation : MonoBehaviour, IPointerUpHandler, IPointerDownHandler
{

    private CanvasGroup _BtnCanvasGroup;

    public void OnPointerDown(PointerEventData eventData)
    {
		if (GetComponent<iTween>())
		{

			// Removing running tweens and resetting scale makes repeated presses start from normal
			// size instead of stacking.
			iTween[] tweens = GetComponents<iTween>();

			for (int index = tweens.Length - 1; index >= 0; index--)
			{
				Destroy(tweens[index]);
			}
		}
		gameObject.transform.localScale = Vector3.one;
		
		
//		 punchscale method for button click effect..
		iTween.PunchScale(gameObject,iTween.Hash("amount", Vector3.one * -0.1f, "time",0.5f,"delay", 0.06f,"easetype",iTween.EaseType.easeOutBounce));
    }

    public void OnPointerUp(PointerEventData eventData)
    {

    }
}
