/*
 * Keeps one persistent AdMob interstitial loaded and shows it on request, then reloads the last
 * stage once the player closes it. Awake makes the first instance survive scene loads and starts
 * loading an ad. SetShowInterstitial either shows that ad or, if nothing has loaded, opens the
 * game-over modal instead. When the ad closes, its handler disposes of it, requests the next one
 * and loads GlobalManager.LastStageName with isContinue set. Loading is asynchronous, so the ad's
 * state is reached only through the interstitial field and its events; the other handlers only
 * log.
 */
using System;
using UnityEngine;
using GoogleMobileAds.Api;

public class AdmobManager : SingletonMonoBehaviour<AdmobManager>
{
    private BannerView bannerView;
    /// <summary>
    /// Replaced on every RequestInterstitial call and read by ShowInterstitial, so it has to be
    /// requested first; Awake does this.
    /// </summary>
    private InterstitialAd interstitial;
	//iosのidは一回作ってみないとわからないから下のやり方でAndroidIDに入れた
	private const string WFS_IOS_ID = "ca-app-pub-0000000000000000/0000000001";
	private const string WFS_ANDROID_ID = "ca-app-pub-0000000000000000/0000000002";
	
	private const string JALSATO_IOS_ID = "ca-app-pub-0000000000000000/0000000003";
	private const string JALSATO_ANDROID_ID = "ca-app-pub-0000000000000000/0000000004";

	
    void Awake()
    {
        // A duplicate from a reloaded scene removes only this component and returns, so it neither
        // survives scene loads nor requests a second ad.
        if(this != Instance)
        {
            Destroy(this);
            return;
        }
        
        // The loaded ad and its event subscriptions stay in memory when the stage is reloaded from
        // HandleInterstitialClosed.
        DontDestroyOnLoad(this.gameObject);
		
		RequestInterstitial();
    }
	
	// Interstitialを要求する関数
	public void SetRequestInterstitial(){
		RequestInterstitial();
	}
	
	public void SetShowInterstitial(){
		ShowInterstitial();	
	}

	private void RequestBanner()
    {
		string adUnitId = "INSERT_ANDROID_BANNER_AD_UNIT_ID_HERE";

        // Create a smart banner at the top of the screen.
        bannerView = new BannerView(adUnitId, AdSize.SmartBanner, AdPosition.Top);
    
        // Register for ad events.
        bannerView.AdLoaded += HandleAdLoaded;
        bannerView.AdFailedToLoad += HandleAdFailedToLoad;
        bannerView.AdOpened += HandleAdOpened;
        bannerView.AdClosing += HandleAdClosing;
        bannerView.AdClosed += HandleAdClosed;
        bannerView.AdLeftApplication += HandleAdLeftApplication;
        
		// Load a banner ad.
        bannerView.LoadAd(createAdRequest());
    }

	/// <summary>
	/// Returns the WFS Android ad unit when judge is true and the WFS iOS one otherwise;
	/// RequestInterstitial always passes true.
	/// </summary>
	private string GetID(bool judge){
		
		string retStr;
		if(judge){
			retStr = WFS_ANDROID_ID;
		}else{
			retStr = WFS_IOS_ID;	
		}
		
		return retStr;
	}
	
    // Interstitialを要求し、eventをregisterする
    private void RequestInterstitial(){
        string adUnitId = GetID(true);
		
		print("Android Use");
		
        // Interstitialのアドユニットをセットアップ
        interstitial = new InterstitialAd(adUnitId);
        
        // Interstitial eventにcallback関数(event Handler)を登録する
        interstitial.AdLoaded += HandleInterstitialLoaded;
        interstitial.AdFailedToLoad += HandleInterstitialFailedToLoad;
        interstitial.AdOpened += HandleInterstitialOpened;
        interstitial.AdClosing += HandleInterstitialClosing;
        interstitial.AdClosed += HandleInterstitialClosed;
        interstitial.AdLeftApplication += HandleInterstitialLeftApplication;

        // Interstitialの広告を取得する
        interstitial.LoadAd(createAdRequest());
    }
	
	//Admobに広告を要求するのに使う
	//Admobから見ると、リクエスト情報をAdRequestに載せてゲーム端末から送ってる感じをイメージ
	private AdRequest createAdRequest(){
		// A plain request with no targeting or test-device settings.
		return new AdRequest.Builder()
                .Build();
	}

    // Interstitialを表示する
    private void ShowInterstitial()
    {
        // When the ad is still loading or failed to load, the player gets the game-over modal
        // instead of the ad.
        if (interstitial.IsLoaded()) {
            interstitial.Show();
        }
        else {
            print("Interstitial is not ready yet.");
            MyCanvas.SetActive("GameOverModal", true);
        }
    }

    // ability/event(ここでは基本的にはAdが来たときの処理を書く
    // 来たときには以下のeventが発火します
    public void HandleInterstitialLoaded(object sender, EventArgs args)
    {
        print("HandleInterstitialLoaded event received.");
    }

    // 広告の配信が失敗したときのabillity/event
    public void HandleInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        // Only logs the failure; IsLoaded then stays false, so ShowInterstitial takes the modal
        // path.
        print("HandleInterstitialFailedToLoad event received with message: " + args.Message);
    }

    // 広告が開いたときのability/event
    public void HandleInterstitialOpened(object sender, EventArgs args)
    {
        print("HandleInterstitialOpened event received");
    }

    // 広告が閉じられる直前のability/event
    private void HandleInterstitialClosing(object sender, EventArgs args)
    {
        print("HandleInterstitialClosing event received");
    }

    // 広告が閉じられたときのability/event
    public void HandleInterstitialClosed(object sender, EventArgs args)
    {
        print ("HandleInterstitialClosed event received");
		// An interstitial object is shown only once, so the used one is destroyed and a fresh one
		// is requested before the scene changes, ready for the next continue.
		interstitial.Destroy();
		RequestInterstitial();
		
		//ハンドル関数で画面遷移させないとうまく言ってないっぽい？
		GlobalManager.isContinue = true;
		Application.LoadLevel(GlobalManager.LastStageName);
    }	

    // 広告の遷移で他のアプリ表示に切り替わった時のability/event
    public void HandleInterstitialLeftApplication(object sender, EventArgs args)
    {
        print("HandleInterstitialLeftApplication event received");
    }

    // バナー広告のロードが完了した時
    public void HandleAdLoaded(object sender, EventArgs args)
    {
        print("HandleAdLoaded event received.");
    }

    // バナー広告の配信が失敗したとき
    public void HandleAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        print("HandleFailedToReceiveAd event received with message: " + args.Message);
    }

    // バナー広告が開いたとき
    public void HandleAdOpened(object sender, EventArgs args)
    {
        print("HandleAdOpened event received");
    }

    // バナー広告が閉じられる直前
    private void HandleAdClosing(object sender, EventArgs args)
    {
        print("HandleAdClosing event received");
    }

    // バナー広告が閉じられたとき
    public void HandleAdClosed(object sender, EventArgs args)
    {
        print("HandleAdClosed event received");
    }

    // 広告の遷移で他のアプリ表示に切り替わった時
    public void HandleAdLeftApplication(object sender, EventArgs args)
    {
        print("HandleAdLeftApplication event received");
    }
}
