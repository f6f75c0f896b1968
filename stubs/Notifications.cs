// Stand-in for the cf/x notifications plug-in (cfxNotificationIntegratedReceiver): receivers subscribe
// to names and get each notification sent under them, disabled or not; the "Input" notification
// carries the event "MouseDown" on a frame where a touch begins, else "KeyDown" where a key goes
// down, through each receiver's event filter; a query collects the other active receivers' objects.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class cfxNotificationIntegratedReceiver : MonoBehaviour
{
    public enum cfxFilterMethod { None, WhiteList, BlackList }

    static readonly List<cfxNotificationIntegratedReceiver> receivers = new List<cfxNotificationIntegratedReceiver>();
    static bool hooked;
    readonly HashSet<string> subscriptions = new HashSet<string>();
    readonly List<KeyValuePair<string, string>> eventFilters = new List<KeyValuePair<string, string>>();
    public cfxFilterMethod filterUsing = cfxFilterMethod.None;

    public void subscribeTo(string notificationName)
    {
        subscriptions.Add(notificationName);
        if (!receivers.Contains(this)) receivers.Add(this);
        if (!hooked) { hooked = true; Engine.Tickers += SendInput; }
    }

    public void filterEventForNotification(string theEvent, string notificationName)
    {
        eventFilters.Add(new KeyValuePair<string, string>(theEvent, notificationName));
    }

    static IEnumerable<cfxNotificationIntegratedReceiver> Live(string name)
    {
        receivers.RemoveAll(r => r == null);
        return receivers.Where(r => r.subscriptions.Contains(name)).ToList();
    }

    public void sendNotification(string notificationName) { sendNotification(notificationName, new Dictionary<string, object>()); }

    public void sendNotification(string notificationName, Dictionary<string, object> info)
    {
        foreach (var r in Live(notificationName))
        {
            r.OnNotification(notificationName);
            r.OnNotification(notificationName, info);
        }
    }

    static void sendEvent(string notificationName, string theEvent)
    {
        foreach (var r in Live(notificationName))
        {
            bool listed = r.eventFilters.Any(f => f.Key == theEvent && f.Value == notificationName);
            if (r.filterUsing == cfxFilterMethod.WhiteList && !listed) continue;
            if (r.filterUsing == cfxFilterMethod.BlackList && listed) continue;
            r.OnNotification(notificationName, theEvent);
        }
    }

    public List<object> runQuery(string queryName)
    {
        return FindObjectsOfType<cfxNotificationIntegratedReceiver>().Where(r => r != this).Select(r => (object)r.gameObject).ToList();
    }

    static void SendInput(float dt, float unscaled)
    {
        if (Input.GetMouseButtonDown(0)) sendEvent("Input", "MouseDown");
        else if (Input.anyKeyDown) sendEvent("Input", "KeyDown");
    }

    /// <summary>Forgets every receiver, for a new run of the engine.</summary>
    public static void Clear() { receivers.Clear(); hooked = false; }

    public virtual void OnNotification(string notificationName) { }
    public virtual void OnNotification(string notificationName, Dictionary<string, object> info) { }
    public virtual void OnNotification(string notificationName, string theEvent) { }
}
