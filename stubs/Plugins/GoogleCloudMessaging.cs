// Stand-in for the Google Cloud Messaging (push) plugin: only the members the game's scripts use,
// plus queueNotification for the host. Notifications stay pending until cancelAll drops them.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class GoogleCloudMessagingManager
{
	public static event Action<Dictionary<string, object>> notificationReceivedEvent;
	public static event Action<string> registrationSucceededEvent;

	internal static void Received(Dictionary<string, object> notification)
	{
		if (notificationReceivedEvent != null)
			notificationReceivedEvent(notification);
	}

	internal static void Registered(string registrationId)
	{
		if (registrationSucceededEvent != null)
			registrationSucceededEvent(registrationId);
	}
}

public static class GoogleCloudMessaging
{
	static List<Dictionary<string, object>> pending = new List<Dictionary<string, object>>();

	// For the host: a notification that arrived (keys "badge" and "open_url" for the game).
	public static void queueNotification(Dictionary<string, object> notification)
	{
		pending.Add(notification);
	}

	public static void register(string senderId)
	{
		EngineHost.Record("push register " + senderId);
		string registrationId = senderId + "-" + Guid.NewGuid().ToString("N");
		EngineHost.Later(() => GoogleCloudMessagingManager.Registered(registrationId));
	}

	public static void checkForNotifications()
	{
		foreach (Dictionary<string, object> notification in pending.ToArray())
			if (pending.Contains(notification))
				GoogleCloudMessagingManager.Received(notification);
	}

	public static void cancelAll()
	{
		EngineHost.Record("push cancelAll (" + pending.Count + " dropped)");
		pending.Clear();
	}
}
