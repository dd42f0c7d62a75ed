// Stand-in for the Android plug-ins: the native dialog, cloud messages, Play Games sign-in and leaderboards,
// analytics, in-app billing, the rate-us popup and ads. There is no phone and no server here: each logs
// what it was asked, the store answers unpaid and a cloud registration fails.
using UnityEngine;
using System;
using System.Collections.Generic;

public class Singleton<T> where T : class, new()
{
	static T s_instance;
	public static T instance { get { return s_instance ?? (s_instance = new T()); } }
}

public static class AndroidNative
{
	public static void showMessage(string title, string message) { Debug.Log("[dialog] " + title + ": " + message); }
	public static void GCMRgisterDevice(string senderId) { GoogleCloudMessageService.instance.RgisterDevice(senderId); }
}

public class GoogleCloudMessageService : Singleton<GoogleCloudMessageService>
{
	Dictionary<string, Action> m_listeners = new Dictionary<string, Action>();
	public string registrationId = "";
	public string lastMessage = "";

	public void addEventListener(string eventName, Action handler)
	{
		Action listeners;
		m_listeners.TryGetValue(eventName, out listeners);
		m_listeners[eventName] = listeners + handler;
	}

	// With no server to answer, a registration ends in the failed event.
	public void RgisterDevice(string senderId)
	{
		Debug.Log("[cloud messages] registering with sender " + senderId + ": no server");
		Action listeners;
		if (!m_listeners.TryGetValue(MenuController.CLOUD_MESSAGE_SERVICE_REGISTRATION_FAILED, out listeners)) return;
		// A listener of a destroyed object (an earlier scene's) is passed over.
		foreach (Action listener in listeners.GetInvocationList())
			if (!(listener.Target is UnityEngine.Object) || (UnityEngine.Object)listener.Target) listener();
	}
}

public class GooglePlayConnection : Singleton<GooglePlayConnection>
{
	public void connect() { Debug.Log("[play games] sign-in asked: no connection"); }
}

public class GooglePlayManager : Singleton<GooglePlayManager>
{
	public void showLeaderBoardsUI() { Debug.Log("[play games] leaderboards asked"); }
}

public class AndroidGoogleAnalytics : Singleton<AndroidGoogleAnalytics>
{
	public void StartTracking() { Debug.Log("[analytics] tracking started"); }
	public void SendView(string view) { Debug.Log("[analytics] view: " + view); }
}

public static class GPaymnetManagerExample
{
	public static void init() { Debug.Log("[store] set up"); }
}

public class AndroidInventory
{
	public bool IsProductPurchased(string sku) { return false; }
}

public class AndroidInAppPurchaseManager : Singleton<AndroidInAppPurchaseManager>
{
	public AndroidInventory inventory = new AndroidInventory();
	public void purchase(string sku) { Debug.Log("[store] purchase of " + sku + " asked: not paid"); }
}

public class AndroidRateUsPopUp
{
	public static AndroidRateUsPopUp Create(string title, string message, string url)
	{
		Debug.Log("[rate us] " + title + ": " + message);
		return new AndroidRateUsPopUp();
	}
}

public class GoogleMobileAdBanner
{
}
