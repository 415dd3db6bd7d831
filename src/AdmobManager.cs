/*
 * Loads one interstitial and two smart banners, one at the top and one at the bottom, as soon as
 * the object wakes. It then keeps an interstitial ready: closing an ad requests a new one at once,
 * while a failed load first waits for network reachability. InterstitialShow waits briefly for an
 * ad that is still loading.
 */
using UnityEngine;
using System.Collections;
using GoogleMobileAds.Api;

public class AdmobManager : MonoBehaviour
{
public string ios_Banner1;
public string ios_Banner2;
public string ios_Interstitial;

public string android_Banner1;
public string android_Banner2;
public string android_Interstitial;
	
	InterstitialAd interstitial;
	AdRequest request;
	
	bool is_close_interstitial;
	
	int reShowCount;
	
	BannerView bannerView1;
	BannerView bannerView2;

	void Awake()
	{
		reShowCount = 0;
		this.RequestInterstitial();
		this.RequestBanner();
	}
	
	public void RequestBanner()
	{
		string banner_ID1 = android_Banner1;
		string banner_ID2 = "YOUR_BANNER_AD_UNIT_ID";
		bannerView1 = new BannerView(banner_ID1, AdSize.SmartBanner, AdPosition.Top);
		bannerView2 = new BannerView(banner_ID2, AdSize.SmartBanner, AdPosition.Bottom);
		request = new AdRequest.Builder()
			.AddTestDevice("SIMULATOR")             // Simulatorでのテスト
			.AddTestDevice("自分のiPhoneのUDID")    // PCに繋げたデバイスでのテスト
			.Build();
		// Both banners load with the same request object, which is held in a field and is replaced
		// by each later RequestInterstitial call.
		bannerView1.LoadAd(request);
		bannerView2.LoadAd(request);
	}
	
	public void dest1()
	{
		// Only the top banner is destroyed; bannerView2 stays.
		bannerView1.Destroy();
	}

	// インタースティシャルを発行/表示
	public void RequestInterstitial()
	{
		string interstitial_id = "YOUR_INTERSTITIAL_AD_UNIT_ID";
	
		//クローズされたら、新しく発行
		if(is_close_interstitial){
			interstitial.Destroy();	
		}
	
		interstitial = new InterstitialAd(interstitial_id);

		request = new AdRequest.Builder()
			.AddTestDevice("SIMULATOR")             // Simulatorでのテスト
			.AddTestDevice("自分のiPhoneのUDID")    // PCに繋げたデバイスでのテスト
			.Build();

		interstitial.LoadAd(request);
		
		// The handlers are attached to each new ad object, so every replacement gets its own
		// subscriptions.
		interstitial.OnAdClosed += HandleAdClosed;
		interstitial.OnAdFailedToLoad += HandleAdReLoad;
		
		is_close_interstitial = false;
	}
	
	//閉じたら新しく発行
	void HandleAdClosed (object sender, System.EventArgs e)
	{
		is_close_interstitial = true;
		RequestInterstitial();
	}
	
	//失敗したら、インターネットチェック
	void HandleAdReLoad (object sender, System.EventArgs e)
	{
		is_close_interstitial = true;
		StartCoroutine (_waitConnect ());
	}
	
	IEnumerator _waitConnect()
	{
		while (true) {
			
			// The first check comes only after the first 30-second wait, so a retry takes at least
			// 30 seconds even when the device is online.
			yield return new WaitForSeconds(30);
			
			if(Application.internetReachability != NetworkReachability.NotReachable){
				RequestInterstitial();
				break;
			}
		}
	}
	
	public void InterstitialShow()
	{
		if (interstitial.IsLoaded ()) {
			interstitial.Show ();
			reShowCount = 0;
		} 
		else {
			// Polls every 0.1 s. Counts 0 to 9 each schedule one more try, ten tries in about one
			// second, and the call that finds the count at 10 resets it and gives up.
			if(reShowCount < 10){
				Invoke("InterstitialShow",0.1f);
				reShowCount ++;
			}
			else{
				reShowCount = 0;
			}
		}
	}
}
