// Stand-in for the game's analytics service wrapper (AnalyticsScript); no analytics service is available here.
using UnityEngine;

/// <summary>
/// Events and errors go to the debug log only: nothing a player sees.
/// </summary>
public class AnalyticsScript
{
    static AnalyticsScript instance;
    public static AnalyticsScript Instance
    {
        get { return instance ?? (instance = new AnalyticsScript()); }
    }

    // The label is text, or a number (the Town's purchase passes the price).
    public void SendEvent(string category, string action, object label)
    {
        Debug.Log("analytics event: " + category + " / " + action + " / " + label);
    }

    public void SendError(string source, string message)
    {
        Debug.Log("analytics error: " + source + " / " + message);
    }
}
