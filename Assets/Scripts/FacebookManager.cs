/*
 * Suppresses compiler warning CS0618 for uses of members marked obsolete. A persistent singleton
 * that connects the game's scenes to Batch offer redemption, Chartboost interstitials and rewarded
 * videos, Facebook login and feed posts, and Google Play Games leaderboards and achievements. It
 * holds no direct references to UI scripts: it looks up scene objects by name with GameObject.Find
 * and sends messages to components found by their type name, swallowing exceptions and logging
 * "Component ERROR" when an object is absent. Fields carry state across asynchronous callbacks.
 * reward chooses what a completed video grants, tmpData and tmpStars hold post arguments until
 * login completes, and googleLogged gates every Play Games call.
 */
#pragma warning disable 618
using UnityEngine;
using System.Linq;
using System.Collections.Generic;

public class FacebookManager : MonoBehaviour
{
	/// <summary>
	/// Set by the first Awake. Later copies destroy themselves, so Instance() keeps returning this
	/// first object across scene loads.
	/// </summary>
	private static FacebookManager instance = null;

	/// <summary>
	/// Name of the main-menu object that the login and authentication callbacks search for.
	/// </summary>
	private string menuName = "mainBackg";

	/// <summary>
	/// Set only by the Authenticate callback in callLoginGoogle. While false, leaderboard,
	/// achievement and leaderboard UI calls do nothing.
	/// </summary>
	public bool googleLogged;

	public string FullName;
	public string Gender;
    public string myId;

	/// <summary>
	/// Set true on every dismissal and never cleared in this class.
	/// </summary>
	public bool vidDismissed;

	/// <summary>
	/// Chosen by the PlayV4VCAd methods just before the video is shown. The value 1 revives, and 2
	/// to 4 pick a coin grant. Any other value makes a completed video grant nothing.
	/// </summary>
	public int reward;

	public Batch.BatchPlugin BatchPlugin;
	
	/// <summary>
	/// tmplvl, tmpKEnes and tmpTEnes are copies of the postRecord array, used to build the feed
	/// description.
	/// </summary>
	private int tmplvl;
	private int tmpKEnes;
	private int tmpTEnes;
	private int[] tmpData;
	private int tmpStars;

	/// <summary>
	/// Highest scores already reported to each leaderboard in this run. Because they start at 0, a
	/// score of 0 or less is never reported.
	/// </summary>
	private int mHighestPostedScore = 0;
	private int mHighestPostedScore2 = 0;

	/// <summary>
	/// Shared scratch reference that most methods overwrite. OnHideUnity uses whatever object the
	/// previous lookup left here.
	/// </summary>
	private GameObject theGame;
	private GameObject theLoseP;

	void Start()
	{
		BatchPlugin = GameObject.Find("BatchUnityPlugin").GetComponent<Batch.BatchPlugin>();
		// The offer handler and push sender ID are assigned before StartPlugin receives the keys
		// in config.
		BatchPlugin.Unlock.RedeemAutomaticOffer += BatchRedeemAutomaticOffer;
		BatchPlugin.Push.GCMSenderID = "YOUR_GCM_SENDER_ID";
		Batch.Config config = new Batch.Config ();
		config.IOSAPIKey = "YOUR_BATCH_API_KEY";
		config.AndroidAPIKey = "YOUR_BATCH_API_KEY";
		BatchPlugin.StartPlugin (config);
	}

	/// <summary>
	/// Each feature sends the same redeemOffer message without its reference or value, so an offer
	/// with two features triggers redeemOffer twice.
	/// </summary>
	void BatchRedeemAutomaticOffer(Batch.Offer offer){
		foreach (Batch.Feature feature in offer.Features) 
		{
			string featureReference = feature.Reference;
			string featureValue = feature.Value;
			theGame=GameObject.Find("mainBackg");
			if(theGame != null)
			{
				try{
					theGame.GetComponent("mainMenu").SendMessage("redeemOffer");
				}catch{}
			}else{
				Debug.Log("Component ERROR");
			}
		}
		
		foreach (Batch.Resource resource in offer.Resources) 
		{
			string resourceReference = resource.Reference;
			int resourceQty = resource.Quantity;
		}
	}

	// Awake function from Unity's MonoBehavior
	void Awake ()
	{
		if (instance == null)
		{
			instance = this;
			DontDestroyOnLoad(gameObject);
			try{
				// Play Games setup is inside try/catch so that a failure there does not stop the
				// Chartboost caching and subscriptions below.
				GooglePlayGames.PlayGamesPlatform.DebugLogEnabled = true;
				GooglePlayGames.PlayGamesPlatform.Activate();
				((GooglePlayGames.PlayGamesPlatform) Social.Active).SetDefaultLeaderboardForUI("YOUR_ENEMIES_LEADERBOARD_ID");
			}catch{}
			// Caches the three locations that showStartAd, showRndAd and showEndAd display.
			ChartboostSDK.Chartboost.cacheInterstitial(ChartboostSDK.CBLocation.HomeScreen);
			ChartboostSDK.Chartboost.cacheInterstitial(ChartboostSDK.CBLocation.Default);
			ChartboostSDK.Chartboost.cacheInterstitial(ChartboostSDK.CBLocation.GameOver);
			// Only the surviving instance subscribes, so each video event reaches exactly one
			// handler.
			ChartboostSDK.Chartboost.didCompleteRewardedVideo += didCompleteRewardedVideo;
			ChartboostSDK.Chartboost.didDismissRewardedVideo += didDismissRewardedVideo;
		}
		else
		{
			Destroy(gameObject);
			Destroy(this);
		}
	}

	public void showEndAd(){
		ChartboostSDK.Chartboost.showInterstitial(ChartboostSDK.CBLocation.GameOver);
	}
	public void showStartAd(){
		ChartboostSDK.Chartboost.showInterstitial(ChartboostSDK.CBLocation.HomeScreen);
	}
	public void showRndAd(){
		ChartboostSDK.Chartboost.showInterstitial(ChartboostSDK.CBLocation.Default);
	}

	public static FacebookManager Instance()
	{
		return instance;
	}

	public void PlayV4VCAd()
	{
		// reward must be set before the video starts because didCompleteRewardedVideo reads it
		// when the video finishes.
		reward = 1;
		ChartboostSDK.Chartboost.showRewardedVideo(ChartboostSDK.CBLocation.Default);
	}

	public void PlayV4VCAdC1()
	{
		reward = 2;
		ChartboostSDK.Chartboost.showRewardedVideo(ChartboostSDK.CBLocation.Default);
	}

	public void PlayV4VCAdC2()
	{
		reward = 3;
		ChartboostSDK.Chartboost.showRewardedVideo(ChartboostSDK.CBLocation.Default);
	}
	
	public void PlayV4VCAdC3()
	{
		reward = 4;
		ChartboostSDK.Chartboost.showRewardedVideo(ChartboostSDK.CBLocation.Default);
	}

	/// <summary>
	/// Dispatches on reward. Value 1 revives through the "backG" object and then reopens the lose
	/// panel. Values 2, 3 and 4 send giveCoins1, giveCoins2 or giveCoins3 to the hangar object.
	/// </summary>
	private void didCompleteRewardedVideo()
	{
		if(reward == 1){
			theGame=GameObject.Find("backG");
			if(theGame != null)
			{
				try{
					theGame.GetComponent("background").SendMessage("revive");
				}catch{}
			}else{
				Debug.Log("Component ERROR");
			}
			enableLosePan();
		}else
		if(reward == 2){
			theGame=GameObject.Find("mainBackgP");
			if(theGame != null)
			{
				try{
					theGame.GetComponent("hangarState").SendMessage("giveCoins1");
				}catch{}
			}else{
				Debug.Log("Component ERROR");
			}
		}else
		if(reward == 3){
			theGame=GameObject.Find("mainBackgP");
			if(theGame != null)
			{
				try{
					theGame.GetComponent("hangarState").SendMessage("giveCoins2");
				}catch{}
			}else{
				Debug.Log("Component ERROR");
			}
		}else
		if(reward == 4){
			theGame=GameObject.Find("mainBackgP");
			if(theGame != null)
			{
				try{
					theGame.GetComponent("hangarState").SendMessage("giveCoins3");
				}catch{}
			}else{
				Debug.Log("Component ERROR");
			}
		}
	}

	/// <summary>
	/// The watched fraction is passed as a float, for example 15 and 30 give 0.5.
	/// </summary>
	private void didDismissRewardedVideo(double watched, double length)
	{
		// A dismissal also reopens the lose panel. If length is 0, the double division gives NaN
		// or Infinity rather than throwing.
		vidDismissed = true;
		enableLosePan();
		theGame=GameObject.Find("backG");
		if(theGame != null)
		{
			try{
				theGame.GetComponent("background").SendMessage("getVideoTotal",(float)(watched/length));
			}catch{}
		}else{
			Debug.Log("Component ERROR");
		}
	}

	private void enableLosePan()
	{
		// Unity appends "(Clone)" to the names of instantiated prefabs, so the lookup matches the
		// spawned lose dialog.
		theLoseP=GameObject.Find("loseDiag(Clone)");
		if(theLoseP != null)
		{
			try{
				theLoseP.GetComponent("loseDiag").SendMessage("enablePan");
			}catch{}
		}else{
			Debug.Log("Component ERROR");
		}
	}

	public void callInit()
	{
		// SetInit runs when initialisation finishes. OnHideUnity runs when the Facebook SDK shows
		// or hides the game.
		FB.Init(SetInit, OnHideUnity);
	}

	private void SetInit()
	{
		// Every check method returns early while enabled is false.
		enabled = true; // "enabled" is a property inherited from MonoBehaviour
		checkLogin();
	}
	
	private void OnHideUnity(bool isGameShown)
	{
		// Does no Find call. It passes the string "true" while the game is hidden and "false" once
		// it is shown again.
		if (!isGameShown)
		{
			if(theGame != null)
			{
				try{
					theGame.GetComponent("mainMenu").SendMessage("setDialogB","true");
				}catch{}
			}else{
				Debug.Log("Component ERROR");
			}
		}
		else
		{
			if(theGame != null)
			{
				try{
					theGame.GetComponent("mainMenu").SendMessage("setDialogB","false");
				}catch{}
			}else{
				Debug.Log("Component ERROR");
			}
		}
	}

	public void checkLoginG2()
	{
		if (enabled)
		{
			theGame=GameObject.Find("theMap");
			if(theGame != null)
			{
				// Only the not-logged-in case sends a message, which hides the Google score
				// controls on the map.
				if(!googleLogged){
					try{
						theGame.GetComponent("levelSelect").SendMessage("hideGoogleScores");
					}catch{}
				}
			}else{
				Debug.Log("Component ERROR");
			}
		}
	}

	public void checkLogin()
	{
		if (enabled)
		{
			theGame=GameObject.Find(menuName);
			if(theGame != null)
			{
				try{
					// Concatenating the bool produces the string "True" or "False" for the menu.
					theGame.GetComponent("mainMenu").SendMessage("checkLogin",""+FB.IsLoggedIn);
					if(googleLogged){
						theGame.GetComponent("mainMenu").SendMessage("googleLogin");
					}
				}catch{}
			}else{
				Debug.Log("Component ERROR");
			}
		}
	}

	public void checkLogin3()
	{
		if (enabled)
		{
			theGame=GameObject.Find("theMap");
			if(theGame != null)
			{
				try{
					theGame.GetComponent("levelSelect").SendMessage("checkLogin",""+FB.IsLoggedIn);
					if(googleLogged){

					}
				}catch{}
			}else{
				Debug.Log("Component ERROR");
			}
		}
	}



	public void callLogin()
	{
		// Requests the publish_actions permission, which the feed posts below depend on.
		FB.Login("publish_actions", AuthCallback);
	}

	public void callLoginGoogle()
	{
		if(!googleLogged){
			// Skipped once signed in. A failed attempt leaves googleLogged false, so a later call
			// retries.
			Social.localUser.Authenticate((bool success) =>
			{
				googleLogged = success;
				if (success)
				{
					theGame=GameObject.Find(menuName);
					if(theGame != null)
					{
						try{
							theGame.GetComponent("mainMenu").SendMessage("googleLogin");
						}catch{}
					}else{
						Debug.Log("Component ERROR");
					}
				}
				Debug.Log("Google" + success);
			});
		}
	}

	void AuthCallback (FBResult result)
	{
		// Fetches the name only on success, but the menu dialog is cleared whether the login
		// succeeded or was cancelled.
		if (FB.IsLoggedIn)
		{
			getName();
		}
		else
		{
			Debug.Log("User cancelled login");
		}
		theGame=GameObject.Find(menuName);
		if(theGame != null)
		{
			try{
				theGame.GetComponent("mainMenu").SendMessage("setDialogB","false");
			}catch{}
		}else{
			Debug.Log("Component ERROR");
		}
	}
	
	void getName ()
	{
		// Graph API request limited to the id and first_name fields, which LogCallback reads.
		FB.API ("/me?fields=id,first_name", Facebook.HttpMethod.GET, LogCallback);
	}

	void LogCallback(FBResult resp)
	{
		if (resp.Error == null)
		{
			var userData = Facebook.MiniJSON.Json.Deserialize(resp.Text) as Dictionary<string, object>;
			// Stored so that postRecord and postRecordT can post to this user's feed.
			myId = userData["id"] as string;
			theGame=GameObject.Find(menuName);
			if(theGame != null)
			{
				try{
				theGame.GetComponent("mainMenu").SendMessage("loggedIn",userData["first_name"]);
				}catch{}
			}else{
				Debug.Log("Component ERROR");
			}

		}
		else
		{
			Debug.Log("ERROR: " + resp.Error);
		}
	}
	
    public void callLogout()
	{
		FB.Logout();
	}

	public void checkLogin2()
	{
		if (enabled)
		{
			theGame=GameObject.Find("winDiag(Clone)");
			if(theGame != null)
			{
				try{
					theGame.GetComponent("winDiag").SendMessage("checkLogin",""+FB.IsLoggedIn);
				}catch{}
				Debug.Log(""+FB.IsLoggedIn);
			}else{
				Debug.Log("Component ERROR");
			}
		}
	}

	public void postRecord(int[] wData) {
		if(FB.IsLoggedIn){
			tmplvl=wData[0];
			tmpKEnes=wData[1];
			tmpTEnes =wData[2];
			
			FB.Feed(
				myId,
				link:"http://studio.example/",
				linkName:"I got a new high score!",
				linkCaption:"Notebook Wars Saga for Android.",
				linkDescription:"I killed "+tmpKEnes+"/"+tmpTEnes+" enemies in the level "+tmplvl+".",
				picture:"http://games.example/img/nws1.png",
				mediaSource: "",
				actionName: "",
				actionLink: "",
				reference: "",
				callback: postCallback
			);

		}else{
			theGame=GameObject.Find("winDiag(Clone)");
			if(theGame != null)
			{
				try{
					theGame.GetComponent("winDiag").SendMessage("returnFace");
				}catch{}
			}else{
				Debug.Log("Component ERROR");
			}
		}
	}
	
	private void postCallback (FBResult response) {
		Debug.Log(response.Error);
		Debug.Log(response.Text);
		// Logs the result, then restores the win dialog whether or not the post succeeded.
		theGame=GameObject.Find("winDiag(Clone)");
		if(theGame != null)
		{
			try{
				theGame.GetComponent("winDiag").SendMessage("returnFace");
			}catch{}
		}else{
			Debug.Log("Component ERROR");
		}
	}

	public void callLogin2(int[] wData) {
		// Keeps the array until AuthCallback2 runs, which posts it if the login succeeded.
		tmpData=wData;
		FB.Login("publish_actions", AuthCallback2);
	}
	
	void AuthCallback2 (FBResult result)
	{
		if (FB.IsLoggedIn)
		{
			Debug.Log("Go Score.");
			postRecord(tmpData);
		}
		else
		{
			Debug.Log("User cancelled login");
		}
		// When logged in, returnFace is sent here and again from postCallback after the feed
		// completes.
		theGame=GameObject.Find("winDiag(Clone)");
		if(theGame != null)
			theGame.GetComponent("winDiag").SendMessage("returnFace");
		else
			Debug.Log("Component ERROR");
		
	}

	public void PostToLeaderboard(int tStars) {
		Debug.Log(tStars);
		// Reports only a new session best, and records it without waiting for the success
		// callback. For example, posting 10 and then 8 reports only 10.
		if (googleLogged && tStars > mHighestPostedScore)
    	{
      		Social.ReportScore(tStars, "YOUR_STARS_LEADERBOARD_ID", success =>
      		{
      		});
      		mHighestPostedScore = tStars;
    	}
	}

	public void PostToLeaderboard2(int tEnes) {
		Debug.Log(tEnes);
		// Same session-best rule as PostToLeaderboard, applied to the enemies leaderboard.
		if (googleLogged && tEnes > mHighestPostedScore2)
    	{
      		Social.ReportScore(tEnes, "YOUR_ENEMIES_LEADERBOARD_ID", success =>
      		{
      		});
      		mHighestPostedScore2 = tEnes;
    	}
	}

	public void callShowScores()
	{
		if(googleLogged){
			Social.ShowLeaderboardUI();
		}
	}

	public void UnlockAchievement (string achId)
 	{
    	if (googleLogged)
    	{
      		// Each id is reported at most once per run, with 100.0 marking full progress.
      		if (!mUnlockedAchievements.ContainsKey(achId))
      		{
        		Social.ReportProgress(achId, 100.0, success =>
        		{
        		});
        		mUnlockedAchievements[achId]=true;
      		}
    	}
  	}

	private Dictionary<string, bool> mUnlockedAchievements = new Dictionary<string, bool>();

	public void postRecordT(int tStars) {
		if(FB.IsLoggedIn){
			
			FB.Feed(
				myId,
			link:"http://studio.example/",
				linkName:"I've completed the game!",
				linkCaption:"Notebook Wars Saga for Android.",
				linkDescription:"I finished the game, and I've got "+tStars+" of 45 stars.",
				picture:"http://games.example/img/nws1.png",
				mediaSource: "",
				actionName: "",
				actionLink: "",
				reference: "",
				callback: postCallback2
				);
			
		}else{
			theGame=GameObject.Find("theMap");
			if(theGame != null)
			{
				try{
					theGame.GetComponent("levelSelect").SendMessage("returnFace");
				}catch{}
			}else{
				Debug.Log("Component ERROR");
			}
		}
	}
	
	private void postCallback2 (FBResult response) {
		Debug.Log(response.Error);
		Debug.Log(response.Text);
		theGame=GameObject.Find("theMap");
		if(theGame != null)
		{
			try{
				theGame.GetComponent("levelSelect").SendMessage("returnFace");
			}catch{}
		}else{
			Debug.Log("Component ERROR");
		}
	}

	public void callLoginT(int tStars) {
		// Kept until AuthCallbackT runs, which posts it if the login succeeded.
		tmpStars=tStars;
		FB.Login("publish_actions", AuthCallbackT);
	}
	
	void AuthCallbackT (FBResult result)
	{
		if (FB.IsLoggedIn)
		{
			Debug.Log("Go Score.");
			postRecordT(tmpStars);
		}
		else
		{
			Debug.Log("User cancelled login");
		}
		// When logged in, returnFace is sent here and again from postCallback2 after the feed
		// completes.
		theGame=GameObject.Find("theMap");
		if(theGame != null)
			theGame.GetComponent("levelSelect").SendMessage("returnFace");
		else
			Debug.Log("Component ERROR");
		
	}
	
}
