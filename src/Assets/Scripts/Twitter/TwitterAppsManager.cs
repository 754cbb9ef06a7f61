/*
 * Persistent singleton wrapping Prime31's Twitter plugin. Start subscribes to the plugin's events
 * and initializes it with the serialized key and secret. SendTwit posts at once when logged in;
 * otherwise it shows the login dialog and posts the stored text once login succeeds. Callers
 * register one callback each for sent, failed and login-failed outcomes.
 */
using UnityEngine;

using Prime31;
using System;

public class TwitterAppsManager : MonoBehaviour
{

    public static TwitterAppsManager instance;

    System.Action OnTwitSent;
    System.Action OnTwitFailed;
    System.Action OnLoginFailed;

    public string apiKey;
    public string apiSecret;

    static string currTwit;

    void Awake()
    {
        if (instance != null)
            Destroy(this.gameObject);
        else
        {
            instance = this;
            DontDestroyOnLoad(this.gameObject);
        };
    }

    // Use this for initialization
    void Start()
    {
        Prime31.TwitterManager.loginSucceededEvent += loginSucceeded;
        Prime31.TwitterManager.loginFailedEvent += loginFailed;
        Prime31.TwitterManager.requestDidFinishEvent += requestDidFinishEvent;
        Prime31.TwitterManager.requestDidFailEvent += requestDidFailEvent;
        Prime31.TwitterManager.tweetSheetCompletedEvent += tweetSheetCompletedEvent;

        Prime31.TwitterCombo.init(apiKey, apiSecret);

    }

    public void SendTwit(string twitText)//like FB template
    {
        // Kept in a static field because the login event passes only a username, so the handler
        // cannot receive the text any other way.
        currTwit = twitText;
        if (Prime31.TwitterCombo.isLoggedIn())
        {
            Prime31.TwitterCombo.postStatusUpdate(twitText);
        }
        else
        {
            // Removing before adding keeps a single subscription even if SendTwit is called again
            // while the dialog is open.
            Prime31.TwitterManager.loginSucceededEvent -= SendTweet;
            Prime31.TwitterManager.loginSucceededEvent += SendTweet;
            Prime31.TwitterCombo.showLoginDialog();
        }
    }

    public static void SendTweet(string msg)
    {
        // Unsubscribes first so one login posts only once. It posts currTwit and ignores the
        // username the event passes in as msg.
        Prime31.TwitterManager.loginSucceededEvent -= SendTweet;
        Prime31.TwitterCombo.postStatusUpdate(currTwit);
    }

    /// <summary>
    /// Each setter replaces the previous callback, and passing null clears it.
    /// </summary>
    public void SetOnTwitSent(Action function)
    {
        OnTwitSent = function;
    }

    public void SetOnTwitFailed(Action function)
    {
        OnTwitFailed = function;
    }

    public void SetOnTwitterLoginFailed(Action function)
    {
        OnLoginFailed = function;
    }


    void loginSucceeded(string username)
    {
    }


    void loginFailed(string error)
    {
        if (OnLoginFailed != null)
            OnLoginFailed();
    }


    void requestDidFailEvent(string error)
    {
        if (OnTwitFailed != null)
            OnTwitFailed();
    }


    void requestDidFinishEvent(object result)
    {
        // Any finished request with or without a result invokes OnTwitSent.
        if (result != null)
            Prime31.Utils.logObject(result);
        if (OnTwitSent != null)
            OnTwitSent();
    }


    void tweetSheetCompletedEvent(bool didSucceed)
    {
    }
}
