/*
 * Shows a menu ad image and, when it is closed or clicked, hides it and starts AdsManager's
 * delayed next-level load. Awake hides the object at once, so it stays hidden until Enable
 * supplies a texture.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuAdHandler : MonoBehaviour
{
    private static MenuAdHandler _instance;
	
	public static MenuAdHandler Instance
	{
		get
		{
            if (_instance == null)
            {
                _instance = FindObjectOfType<MenuAdHandler>();
            }
            return _instance;
		}
	}

	[Header("Menu Ad Components")]
	public Image menuAdBg;

    private void Awake()
    {
        _instance = this;

        Disable();
    }

    public void Enable (Texture2D tex)
	{
		// The sprite covers the whole texture, with its pivot at the bottom-left corner.
		menuAdBg.sprite = Sprite.Create (tex, new Rect (0, 0, tex.width, tex.height), Vector2.zero);
		gameObject.SetActive (true);
	}

	public void Disable()
	{
		gameObject.SetActive (false);
	}

	public void Close ()
	{
		Disable ();
        // The coroutine runs on AdsManager because this GameObject was just deactivated and could
        // not run it.
        AdsManager.Instance.StartCoroutine(AdsManager.Instance.LoadNextLevel(AdsManager.Instance.nextSceneLoadingDelay));
	}

	public void ClickOnAd()
	{
        Application.OpenURL(AdsManager.Instance.menuAdMarketUrl);
		Close ();
	}
}
