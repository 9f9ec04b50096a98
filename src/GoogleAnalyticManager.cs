/*
 * Sends analytics events through a GoogleAnalyticsV4 component on this singleton and, on Android,
 * reports install campaign data. Start opens a session only when init is set, each ReportEvent
 * logs an event with an empty label and zero value, and OnDestroy disposes the tracker.
 */
using UnityEngine;
using System;

public class GoogleAnalyticManager : SingletonGame<GoogleAnalyticManager> {
    public bool init;
    public GoogleAnalyticsV4 googleAnalytic;
    // Use this for initialization
    void Start() {
        if (init)
            googleAnalytic.StartSession();
    }

    public void ReportEvent(EventCategory eventType, string message) {
        // Concatenating the enum with an empty string turns it into its member name, which becomes
        // the event category.
        googleAnalytic.LogEvent(eventType + "", message, string.Empty, 0);
    }

    public void ReportEvent(string eventType, string message) {
        googleAnalytic.LogEvent(eventType, message, string.Empty, 0);
    }

    public void ReportCompainEvent() {
        AndroidJavaClass unityClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject unityActivity = unityClass.GetStatic<AndroidJavaObject>("currentActivity");
        AndroidJavaClass jc = new AndroidJavaClass("com.analytic.support.InstallReferrerAttracker"); // Call the class

        string data = jc.CallStatic<string>("getCampainData", unityActivity);
        if(!data.Contains("NoCampaignFound")) {
            string[] subData = data.Split('&');
            for(int i=0;i<subData.Length;i++) {
                string[] str = subData[i].Split('=');
                // Only the first utm_campaign pair counts: its value is logged as the category and
                // the whole query string as the action.
                if(str[0]=="utm_campaign") {
                    ReportEvent(str[1], data);
                    return;
                }
            }
        }
    }

    public void OnDestroy() {
        googleAnalytic.Dispose();
    }
}
