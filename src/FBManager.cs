/*
 * Sends analytics through the Facebook SDK. Purchases go to LogPurchase, with the price in USD and
 * the product ID and content as parameters. Every other call logs an app event, and some of them
 * attach a level, item or map ID as parameters.
 */
using System.Collections.Generic;
using Facebook.Unity;

/// <summary>
/// Analytics: each call logs one Facebook event. The check-wall and watch-video labels are the
/// event names themselves.
/// </summary>
public class FBManager : PersistentSingleton<FBManager>
{
    public void FbPostPurcharseIAP(string productId, float price, string content)
    {
        FB.LogPurchase(price, "USD", new Dictionary<string, object>()
        {
            { "fb_content_id", productId },
            { "fb_content", content }
        });
    }

    public void FollowCheckWall(string value)
    {
        FB.LogAppEvent(value);
    }

    public void FollowChitieu(string level, string itemName)
    {
        // Null goes in the value-to-sum argument, so the level and item parameters are the only
        // data on this event.
        FB.LogAppEvent("spend_gold", null, new Dictionary<string, object>()
        {
            { "level", level },
            { "item", itemName }
        });
    }

    public void FollowWatchVideo(string placement)
    {
        FB.LogAppEvent(placement);
    }

    public void LogLevelUnLockEvent(string idMap)
    {
        FB.LogAppEvent("level_unlock", null, new Dictionary<string, object>() { { "id_map", idMap } });
    }
}
