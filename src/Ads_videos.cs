using UnityEngine;
using UnityEngine.Advertisements;
using admob;
using StartApp;

public class Ads_videos : MonoBehaviour {

	public GameObject fail_panel, back_panel;

	public bool adBool = true;

	void Start()
	{
		fail_panel.SetActive (false);
		back_panel.SetActive (false);

		// One rewarded video is preloaded here, and a new one is loaded after each AdMob video closes.
		Admob.Instance ().loadRewardedVideo ("ADMOB_REWARDED_VIDEO_UNIT_ID");
		Admob.Instance().rewardedVideoEventHandler += onRewardedVideoEvent;
		
		// Initialize the Ads service:
		Advertisement.Initialize ("UNITY_ADS_GAME_ID");
	}
	void Update()
	{

	}

	public void free_video_1_dekho()
	{
		// The checkpoint continue waits for the reward callbacks below.
		Time.timeScale = 1;

		Admob.Instance ().removeBanner ("playmodenew");


		// This tells the reward callbacks which button started the ad.
		PlayerPrefs.SetInt ("Video_Options", 1);


		adBool = true;
		
		if(adBool)
		{
			// check if reward-based ad is available to be shown.
			// show reward - based ad
			if (Admob.Instance().isRewardedVideoReady()){
				// AdMob is tried first, and Unity Ads only when AdMob has nothing loaded. If
				// neither is ready, no ad plays.
				Admob.Instance().showRewardedVideo();
				adBool = false;
			}
			else if(Advertisement.IsReady("rewardedVideo"))
			{
				// Optional parameter that specifies a callback function to be called with the ad finishes or fails.
				ShowOptions options = new ShowOptions{
					// A function that accepts as a parameter a value from the ShowResult enum,
					// describing the outcome of the ad:
					resultCallback = HandleShowResult
				};
				
				// Show a reward-based video ad, and call the HandleShowResult function
				// with ShowResult.Finished if the ad shows successfully.
				Advertisement.Show("rewardedVideo", options);
				
				adBool = false;
			}
		}

	}
	public void free_video_2_dekho()
	{
		Time.timeScale = 1;

		// The gameplay banner is removed only when ADSUNLOCK is not 1.
		if (PlayerPrefs.GetInt ("ADSUNLOCK") != 1) {
			Admob.Instance ().removeBanner ("gameplaynew");
		}
		
		PlayerPrefs.SetInt ("Video_Options", 2);


		adBool = true;
		
		if(adBool)
		{
			// check if reward-based ad is available to be shown.
			// show reward - based ad
			if (Admob.Instance().isRewardedVideoReady()){
				Admob.Instance().showRewardedVideo();
				adBool = false;
			}
			else if(Advertisement.IsReady("rewardedVideo"))
			{
				// Optional parameter that specifies a callback function to be called with the ad finishes or fails.
				ShowOptions options = new ShowOptions{
					// A function that accepts as a parameter a value from the ShowResult enum,
					// describing the outcome of the ad:
					resultCallback = HandleShowResult
				};
				
				// Show a reward-based video ad, and call the HandleShowResult function
				// with ShowResult.Finished if the ad shows successfully.
				Advertisement.Show("rewardedVideo", options);
				
				adBool = false;
			}
		}
	}



	void onRewardedVideoEvent(string eventName,string msg){
		if(eventName == AdmobEvent.onRewarded){


			// Options 1 and 2 give the same checkpoint continue, and option 2 also the 5000 cash.
			if(PlayerPrefs.GetInt("Video_Options")== 1){
				
				guimanager.continue_checkpoint = true;
				levelfail.levelfailed = false;
				fail_panel.SetActive (false);
				
				back_panel.SetActive (false);
				
				Time.timeScale = 1;
				
				Admob.Instance ().removeBanner ("playmodenew");

				
			}else if(PlayerPrefs.GetInt("Video_Options")== 2){
				
				PlayerPrefs.SetInt ("TotalCash", PlayerPrefs.GetInt ("TotalCash") + 5000);
				guimanager.continue_checkpoint = true;
				levelfail.levelfailed = false;
				fail_panel.SetActive (false);
				
				back_panel.SetActive (false);
				
				Time.timeScale = 1;
				
				Admob.Instance ().removeBanner ("playmodenew");

				
				
			} else{
				
			}

		}
		// The next video is loaded when this one closes, whether or not it was watched to the end.
		if(eventName == AdmobEvent.onAdClosed){
			Admob.Instance().loadRewardedVideo("ADMOB_REWARDED_VIDEO_UNIT_ID");
		}
		Debug.Log("handler onRewardedVideoEvent---"+eventName+"   "+msg);
	}








	private void HandleShowResult (ShowResult result)
	{
		// Only Finished grants the continue. Skipped and Failed just log.
		switch (result) {
		case ShowResult.Finished:
			Debug.Log ("The ad was successfully shown.");
			
			if(PlayerPrefs.GetInt("Video_Options")== 1){
				
				guimanager.continue_checkpoint = true;
				levelfail.levelfailed = false;
				fail_panel.SetActive (false);
				
				back_panel.SetActive (false);
				
				Time.timeScale = 1;
				
				Admob.Instance ().removeBanner ("playmodenew");

				
			}else if(PlayerPrefs.GetInt("Video_Options")== 2){
				
				PlayerPrefs.SetInt ("TotalCash", PlayerPrefs.GetInt ("TotalCash") + 5000);
				guimanager.continue_checkpoint = true;
				levelfail.levelfailed = false;
				fail_panel.SetActive (false);
				
				back_panel.SetActive (false);
				
				Time.timeScale = 1;
				
				Admob.Instance ().removeBanner ("playmodenew");

				
				
			}
			break;
		case ShowResult.Skipped:
			Debug.Log ("The ad was skipped before reaching the end.");
			break;
		case ShowResult.Failed:
			Debug.LogError ("The ad failed to be shown.");
			break;
		}
	}

	public class VideoListenerImplementation : StartAppWrapper.VideoListener
	{
		
		
		public void onVideoCompleted() 
		{
			
			
		}


	}
}
