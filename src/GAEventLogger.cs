using System;
using UnityEngine;

/// <summary>
/// Builds colon-separated event paths and sends them to GameAnalytics as design events.
/// </summary>
public class GAEventLogger
{
    //The following event flows are static strings for use with the AppendEvent and LogEvent function calls.
    public static string IAPStoreFlow = string.Empty;
    public static string MainGameFlow = string.Empty;
    public static string OneTimeOfferFlow = string.Empty;
    public static string TutorialFlow = string.Empty;

    //The following functions append to an event flow and record it as a GameAnalytics design event.
    public static void AppendAndLogEvent(ref string eventID, string eventAppend)
    {
        // The flow is extended before it is logged, so the logged ID includes every earlier step.
        // "Store" plus "Buy" logs "Store:Buy".
        eventID += ":" + eventAppend;
        LogDesignEvent(eventID);
    }

    public static void AppendAndLogEvent(ref string eventID, string eventAppend, string ifContains)
    {
        // When ifContains is absent, the flow is left unchanged and nothing is logged.
        if (eventID.Contains(ifContains))
        {
            eventID += ":" + eventAppend;
            LogDesignEvent(eventID);
        }
    }

    public static void AppendAndLogEvent(ref string eventID, string eventAppend, string ifContains, string ifNotContains)
    {
        // The step is skipped when ifNotContains is already in the flow.
        if (eventID.Contains(ifContains) && !eventID.Contains(ifNotContains))
        {
            eventID += ":" + eventAppend;
            LogDesignEvent(eventID);
        }
    }

    /// <summary>
    /// Extends the flow without sending anything.
    /// </summary>
    public static void AppendEvent(ref string eventID, string eventAppend)
    {
        eventID += ":" + eventAppend;
    }

    //The following functions log the passing in eventFlow.
    public static void LogDesignEvent(string eventTag)
    {
        Debug.Log("*@@@*GA*@@@*"+eventTag);
        GameAnalyticsSDK.GameAnalytics.NewDesignEvent(eventTag);
    }


    //The following function resets the passing in string.
    public static void ResetEventFlow(ref string eventTag)
    {
        eventTag = string.Empty;
    }
}
