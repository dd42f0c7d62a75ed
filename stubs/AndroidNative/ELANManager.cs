// Stand-in for the local notifications plug-in: there is no phone here, so a notification is logged with
// its delay.
using UnityEngine;

public static class ELANManager
{
	public static void SendNotification(string title, string message, int delay)
	{
		Debug.Log("[notification in " + delay + " s] " + title + ": " + message);
	}
}
