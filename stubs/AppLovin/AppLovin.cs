// Stand-in for the AppLovin SDK (an ad service, not rebuilt): blank ads. It reports its events to
// the listener object's onAppLovinEventReceived by message, later in the frame loop. An ad loads
// when the network is reachable.
using UnityEngine;

public static class AppLovin
{
	static string listener;
	static bool inter, rewarded;

	static AppLovin() { Host.reset += () => { listener = null; inter = rewarded = false; }; }

	static void Send(string ev)
	{
		Host.After(0, () =>
		{
			GameObject g = listener == null ? null : GameObject.Find(listener);
			if (g != null) g.SendMessage("onAppLovinEventReceived", ev);
		});
	}
	static bool Online { get { return Application.internetReachability != NetworkReachability.NotReachable; } }

	public static void InitializeSdk() { Host.Print("applovin: started"); }
	public static void SetUnityAdListener(string name) { listener = name; }
	public static void PreloadInterstitial()
	{
		inter = Online;
		Send(inter ? "LOADEDINTER" : "LOADINTERFAILED");
	}
	public static void LoadRewardedInterstitial()
	{
		rewarded = Online;
		Send(rewarded ? "LOADEDREWARDED" : "LOADREWARDEDFAILED");
	}
	public static void ShowInterstitial()
	{
		if (!inter) { Send("DISPLAYFAILEDINTER"); return; }
		inter = false;
		Host.Print("applovin: blank interstitial shown");
		Send("DISPLAYEDINTER");
		Send("HIDDENINTER");
	}
}
