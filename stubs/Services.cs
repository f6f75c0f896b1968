// Stand-ins for the services the game reports to: Firebase Analytics, Unity Remote Settings and the
// native pop-up plug-in (IOSNativePopUpManager). Each logs what it was given; remote settings hold
// no values here, so they read 0.
using UnityEngine;

public static class FirebaseAnalytics
{
    public static int inits;
    public static void Init() { inits++; Debug.Log("Analytics: init"); }
    public static void LogEvent(string name) { Debug.Log("Analytics: " + name); }
}

public static class RemoteSettings
{
    public delegate void UpdatedEventHandler();
    public static event UpdatedEventHandler Updated;
    public static float GetFloat(string key) { return 0f; }
}

public static class IOSNativePopUpManager
{
    public static string lastTitle, lastMessage;
    public static void showMessage(string title, string message)
    {
        lastTitle = title; lastMessage = message;
        Debug.Log("Popup: " + title + " - " + message);
    }
}
