/*
 * Reports game progress and purchases to Unity Analytics and Fabric Answers, and sends share
 * requests to BigCodeLibHandler.Instance.FBShare. CrashlyticsHandler is used only through static
 * methods. TrackEvent reuses one shared attribute dictionary. Purchase tracking reads price and
 * currency from Purchaser.Instance.productsDict, so the purchaser must already hold the product's
 * metadata. FacebookHandler is a scene singleton that Awake assigns.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Analytics;
using UnityEngine.UI;

[System.Serializable]
public class ProductID
{
    public string id;
    public bool isConsumable;
}

public class CrashlyticsHandler : MonoBehaviour
{
    /// <summary>
    /// Shared by every TrackEvent call and cleared at the start of each one; without the Clear, the
    /// second Menu event would throw on the duplicate "reached" key.
    /// </summary>
    private static Dictionary<string, object> customAttributes = new Dictionary<string, object>();

    /// <summary>
    /// Names are built from the level number, so levelNum 3 with LevelComplete logs
    /// "Level_3_Complete" to both services; any other page value logs nothing.
    /// </summary>
    public static void TrackEvent(ReachedPage page, int levelNum)
    {
        customAttributes.Clear();

        switch (page)
        {
            case ReachedPage.Menu:

                Analytics.CustomEvent("Menu");
                customAttributes.Add("reached", true);
                // Only the Menu case sends attributes, under the enum's name "Menu".
                Fabric.Answers.Answers.LogCustom(page.ToString(), customAttributes);
                break;
            case ReachedPage.InGame:

                Analytics.CustomEvent("Level_" + levelNum + "_InGame");
                Fabric.Answers.Answers.LogCustom("Level_" + levelNum + "_InGame");
                break;
            case ReachedPage.LevelComplete:

                Analytics.CustomEvent("Level_" + levelNum + "_Complete");
                Fabric.Answers.Answers.LogCustom("Level_" + levelNum + "_Complete");
                break;
            case ReachedPage.LevelFail:

                Analytics.CustomEvent("Level_" + levelNum + "_Fail");
                Fabric.Answers.Answers.LogCustom("Level_" + levelNum + "_Fail");
                break;
        }
    }

    public static void TrackPurchaseEvent(string productId)
    {
        // Product ids missing from the dictionary are ignored and nothing is logged.
        if (Purchaser.Instance.productsDict.ContainsKey(productId))
        {
            // The success flag is passed as true, and the product id goes in the last argument.
            Fabric.Answers.Answers.LogPurchase(
                Purchaser.Instance.productsDict[productId].metadata.localizedPrice,
                Purchaser.Instance.productsDict[productId].metadata.isoCurrencyCode,
                true,
                null,
                null,
                productId);
            

            Analytics.CustomEvent(productId);
        }
    }
}

public class FacebookHandler : MonoBehaviour
{
    private static FacebookHandler _instance;

    /// <summary>
    /// Returns the instance set in Awake, or searches the scene if Awake has not run yet; it is
    /// null if no FacebookHandler exists.
    /// </summary>
    public static FacebookHandler Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<FacebookHandler>();
            }
            return _instance;
        }
    }

    private void Awake()
    {
        _instance = this;
    }



    public void Share()
    {
        BigCodeLibHandler.Instance.FBShare(string.Empty);
    }

    /// <summary>
    /// The title and url are not used; only the description is forwarded, with an empty string when
    /// it is null or empty.
    /// </summary>
    public void Share(string title, string url, string description = null)
    {
        if (string.IsNullOrEmpty(description))
            BigCodeLibHandler.Instance.FBShare(string.Empty);
        else
            BigCodeLibHandler.Instance.FBShare(description);
    }
}
