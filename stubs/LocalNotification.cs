// Stand-in for the LocalNotification plugin, the phone's notification service: keeps the pending
// notifications by id with their due time and logs each schedule and cancel.
using System;
using System.Collections.Generic;
using UnityEngine;

public class LocalNotification
{
    public enum NotificationExecuteMode { Inexact, Exact, ExactAndAllowWhileIdle }

    public static Dictionary<int, DateTime> pending = new Dictionary<int, DateTime>();

    public static void SendNotification(int id, long delaySeconds, string title, string message, Color32 bgColor, bool sound, bool vibrate, bool lights, string bigIcon, NotificationExecuteMode executeMode)
    {
        pending[id] = DateTime.Now.AddSeconds(delaySeconds);
        Debug.Log("Notification " + id + " in " + delaySeconds + " s: " + title + " - " + message);
    }

    public static void CancelNotification(int id)
    {
        pending.Remove(id);
        Debug.Log("Notification " + id + " cancelled");
    }
}
