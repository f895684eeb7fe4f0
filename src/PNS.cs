/*
 * Handles push notifications for the app's whole lifetime. Start subscribes the two handlers,
 * checks for pending notifications and registers the device. A registration id is turned into a
 * query string in regURL, which RegDeviceForPush sends to host. A received notification can open
 * its URL once per run, and on the intro scene it shows its badge count.
 */
using System;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


[Serializable]
public class PNS : UnityEngine.MonoBehaviour
{
    private string regURL;

    private string host;

    private string pnsID;

    private string pnsEnvironment;

    private string pnsAppVersion;

    public UnityEngine.GameObject badgeObject;

    public UILabel badgeID;

    /// <summary>
    /// Static and never reset here, so after the first URL is opened, later notifications open
    /// none.
    /// </summary>
    [NonSerialized]
    public static bool isURLOpened;

    [NonSerialized]
    public static bool isBadgeClcked;

    public PNS()
    {
        this.host = "androidpns.pushservice.example/android_devices/add";
        this.pnsID = "YOUR_PNS_APP_ID";
        this.pnsEnvironment = "production";
        this.pnsAppVersion = "1.0";
    }

    public virtual void Awake()
    {
        // Keeps this object, and with it the event subscriptions, alive across scene loads.
        UnityEngine.Object.DontDestroyOnLoad(this.gameObject);
    }

    public virtual void Start()
    {
        GoogleCloudMessagingManager.notificationReceivedEvent += this.onNotificationReceived;
        GoogleCloudMessagingManager.registrationSucceededEvent += this.onRegistrationReceived;
        GoogleCloudMessaging.checkForNotifications();
        GoogleCloudMessaging.register("YOUR_GCM_SENDER_ID");
    }

    public virtual void OnApplicationFocus(bool focus)
    {
        if (!focus)
        {
            // Handlers are removed before they are added again, so each stays attached once.
            GoogleCloudMessagingManager.notificationReceivedEvent -= this.onNotificationReceived;
            GoogleCloudMessagingManager.registrationSucceededEvent -= this.onRegistrationReceived;
            GoogleCloudMessagingManager.notificationReceivedEvent += this.onNotificationReceived;
            GoogleCloudMessagingManager.registrationSucceededEvent += this.onRegistrationReceived;
            GoogleCloudMessaging.checkForNotifications();
            UnityEngine.Debug.Log("On App Focus PNS");
        }
    }

    public virtual void onNotificationReceived(Dictionary<string, object> jsonDict)
    {
        UnityEngine.Debug.Log("JSONDict: " + jsonDict.ToString());
        // The payload must hold "badge" and "open_url": a missing key throws KeyNotFoundException,
        // and a badge that is not an integer throws FormatException.
        int badge = int.Parse(jsonDict["badge"].ToString());
        string openUrl = jsonDict["open_url"].ToString();
        UnityEngine.Debug.Log("Badge: " + badge + " URL: " + openUrl);
        if (!string.IsNullOrEmpty(openUrl) && !PNS.isURLOpened)
        {
            PNS.isURLOpened = true;
            UnityEngine.Application.OpenURL(openUrl);
        }
        // The badge is shown, the payload cleared and notifications cancelled only on the intro
        // scene; on other scenes the notification stays pending.
        if (UnityEngine.Application.loadedLevelName == "38_GameIntro")
        {
            this.showBadge(badge);
            jsonDict.Clear();
            GoogleCloudMessaging.cancelAll();
        }
    }

    public virtual void onRegistrationReceived(string regID)
    {
        StringBuilder stringBuilder = new StringBuilder();
        stringBuilder.AppendFormat("?registration_id={0}", UnityEngine.WWW.EscapeURL(regID));
        stringBuilder.AppendFormat("&app_id={0}", UnityEngine.WWW.EscapeURL(this.pnsID));
        stringBuilder.AppendFormat("&app_version={0}", UnityEngine.WWW.EscapeURL(this.pnsAppVersion));
        stringBuilder.AppendFormat("&apns_env={0}", UnityEngine.WWW.EscapeURL(this.pnsEnvironment));
        this.regURL = stringBuilder.ToString();
        this.StartCoroutine("RegDeviceForPush");
    }

    public virtual System.Collections.IEnumerator RegDeviceForPush()
    {
        UnityEngine.WWW w = new UnityEngine.WWW("http://" + this.host + this.regURL, Encoding.UTF8.GetBytes(this.regURL));
        yield return null;
    }

    public virtual void showBadge(int badge)
    {
        UnityEngine.Debug.Log("SHOW BADGE!!!");
        // A badge above zero shows unless the badge was already clicked; otherwise it is hidden.
        if (badge > 0 && !PNS.isBadgeClcked)
        {
            this.badgeObject.SetActive(true);
            this.badgeID.text = badge.ToString();
        }
        else
        {
            this.badgeObject.SetActive(false);
        }
    }

    public virtual void Update()
    {
    }
}
