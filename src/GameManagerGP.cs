/*
 * Sets up a gameplay scene from saved PlayerPrefs values, then runs the level clock, the reward
 * display and the UI buttons. Start picks the controller, the car, the mute state and the level,
 * and places the car at that level's start point. It then freezes time behind the start panel
 * until startButton restores it. Each Update adds elapsed time toward the level limit, starts the
 * fail sequence once when the limit is reached, and recomputes the reward that My_RewardCoins adds
 * to the saved coins when the rewarded-video event fires.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine.UI;
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameManagerGP : MonoBehaviour
{

	public GameObject Gas; 
	public GameObject brake; 

	[HideInInspector] public float CoinVariable;
	public GameObject CoinObject;
	public Text CoinText;
	[HideInInspector]public float CoinVariabletocollect;

	public GameObject TimerObject;  
	public  Text TimerText;  
	[HideInInspector] public float MyTimer;
	[HideInInspector] public float RunningTimer;

	public GameObject GameCompletePanel;
	public GameObject GamePausedPanel;
	public GameObject GameFailPanel;
	public GameObject GameStartPanel;
	public GameObject LoadingPanel;
	public Text StartMissionText;
	GameObject player; 
	public Text TotalReward;
	[HideInInspector]
	public float totalRewardCount;
	public Text timeBonus;
	[HideInInspector]
	public float timeBonusVar;
	public Text coinBonus;
	[HideInInspector]
	public float CoinBonusVar;

	public Transform[] StartingPositions; 
	public GameObject[] PlayersArray;
	public GameObject[] Levels; 
	public RCC_MobileButtons rccMobileButtonsScript;

	public GameObject startOrKillButton;
	public GameObject love;

	public GameObject SettingsPanel;
	bool TimeCheckRewardedVideo; 
	/// <summary>
	/// Guards the fail sequence so Update starts GameFailCoroutine at most once, even though the
	/// time condition stays true on later frames.
	/// </summary>
	bool CheckToDisplayFailPanelOnce;

	void OnEnable()
	{
		// The subscription is paired with the removal in OnDisable, so the event stops calling
		// My_RewardCoins on this object once it is disabled.
		RewardedVideoHelper.onRewardCoinsEvent += My_RewardCoins;
			
	}

	void OnDisable()
	{
		RewardedVideoHelper.onRewardCoinsEvent -= My_RewardCoins;
	}

	void Start ()
	{
		ConsoliAds.Instance.ShowBanner (2);	

		Screen.SetResolution(1280,800,true);
		Screen.sleepTimeout=SleepTimeout.NeverSleep;
		// Only saved values 0 to 2 match an iteration; any other value leaves the controller as it
		// was.
		for(int i=0;i<3;i++)
		{
			if(PlayerPrefs.GetInt("control" , 0) == i)
			{	
				rccMobileButtonsScript.ChangeController (i);		
			}
		}

		// player is assigned only when the saved car index is 0 to 8, and the level setup below
		// needs it to be set.
		for(int i=0;i<=8;i++)
		{                        
			if(PlayerPrefs.GetInt("car" , 0) == i)
			{	
				PlayersArray[i].SetActive(true);
				player = PlayersArray[i];
			}
		}

		 TimeCheckRewardedVideo = true;
		 CheckToDisplayFailPanelOnce = true;

		AudioSource[] audioSourceObjects = FindObjectsOfType<AudioSource>();
		// A value of 0 unmutes and 1 mutes; any other value leaves each source as it was.
		if (PlayerPrefs.GetInt ("Sound", 0) == 0) {
			foreach (AudioSource audioObj in audioSourceObjects) {
				audioObj.mute = false;
			}
		}
		else if (PlayerPrefs.GetInt ("Sound", 0) == 1) {
			foreach (AudioSource audioObj in audioSourceObjects) {
				audioObj.mute = true;
			}
		}



		// Each value from 0 to 9 picks the time limit, the coin goal and the matching index into
		// Levels and StartingPositions. For example, 5 gives a 120-second limit, a 10-coin goal
		// and Levels[5]. For any other value no branch runs, and MyTimer stays 0.
		if(PlayerPrefs.GetInt("unlocklevel") == 0)
		{       
			StartMissionText.text = "Collect 5 coins and park the car at the specific location in a limited time.";
			TimerObject.SetActive(true);
			RunningTimer = 0f;
			MyTimer = 45;
			CoinVariabletocollect = 5;
			Levels[0].SetActive (true);
			player.transform.position = StartingPositions[0].position;
			player.transform.rotation = StartingPositions[0].rotation;
		}
		if(PlayerPrefs.GetInt("unlocklevel") == 1)
		{        
			StartMissionText.text = "Collect 5 coins and park the car at the specific location in a limited time.";
			TimerObject.SetActive(true);
			RunningTimer = 0f;
			MyTimer = 75;
			CoinVariabletocollect = 5;
			Levels[1].SetActive (true);
			player.transform.position = StartingPositions[1].position;
			player.transform.rotation = StartingPositions[1].rotation;
		}
		if(PlayerPrefs.GetInt("unlocklevel") == 2)
		{   
			StartMissionText.text = "Collect 5 coins and park the car at the specific location in a limited time.";
			TimerObject.SetActive(true);
			RunningTimer = 0f;
			MyTimer = 75;
			CoinVariabletocollect = 5;
			Levels[2].SetActive (true);
			player.transform.position = StartingPositions[2].position;
			player.transform.rotation = StartingPositions[2].rotation;
		}
		if(PlayerPrefs.GetInt("unlocklevel") == 3)
		{
			StartMissionText.text = "Collect 5 coins and park the car at the specific location in a limited time.";
			TimerObject.SetActive(true);
			RunningTimer = 0f;
			MyTimer = 120;
			CoinVariabletocollect = 5;
			Levels[3].SetActive (true);
			player.transform.position = StartingPositions[3].position;
			player.transform.rotation = StartingPositions[3].rotation;
		}
		if(PlayerPrefs.GetInt("unlocklevel") == 4)
		{
			StartMissionText.text = "Collect 5 coins and park the car at the specific location in a limited time.";
			TimerObject.SetActive(true);
			RunningTimer = 0f;
			MyTimer = 120;
			CoinVariabletocollect = 5;
			Levels[4].SetActive (true);
			player.transform.position = StartingPositions[4].position;
			player.transform.rotation = StartingPositions[4].rotation;
		}
		if(PlayerPrefs.GetInt("unlocklevel") == 5)
		{
			StartMissionText.text = "Collect 10 coins and park the car at the specific location in a limited time.";
			TimerObject.SetActive(true);
			RunningTimer = 0f;
			MyTimer = 120;
			CoinVariabletocollect = 10;
			Levels[5].SetActive (true);
			player.transform.position = StartingPositions[5].position;
			player.transform.rotation = StartingPositions[5].rotation;
		}
		if(PlayerPrefs.GetInt("unlocklevel") == 6)
		{
			StartMissionText.text = "Collect 10 coins and park the car at the specific location in a limited time.";
			TimerObject.SetActive(true);
			RunningTimer = 0f;
			MyTimer = 120;
			CoinVariabletocollect = 10;
			Levels[6].SetActive (true);
			player.transform.position = StartingPositions[6].position;
			player.transform.rotation = StartingPositions[6].rotation;
		}
		if(PlayerPrefs.GetInt("unlocklevel") == 7)
		{
			StartMissionText.text = "Collect 10 coins and park the car at the specific location in a limited time.";
			TimerObject.SetActive(true);
			RunningTimer = 0f;
			MyTimer = 120;
			CoinVariabletocollect = 10;
			Levels[7].SetActive (true);
			player.transform.position = StartingPositions[7].position;
			player.transform.rotation = StartingPositions[7].rotation;
		}
		if(PlayerPrefs.GetInt("unlocklevel") == 8)
		{
			StartMissionText.text = "Collect 15 coins and park the car at the specific location in a limited time.";
			TimerObject.SetActive(true);
			RunningTimer = 0f;
			MyTimer = 120;
			CoinVariabletocollect = 15;
			Levels[8].SetActive (true);
			player.transform.position = StartingPositions[8].position;
			player.transform.rotation = StartingPositions[8].rotation;
		}
		if(PlayerPrefs.GetInt("unlocklevel") == 9)
		{
			StartMissionText.text = "Collect 20 coins and park the car at the specific location in a limited time.";
			TimerObject.SetActive(true);
			RunningTimer = 0f;
			MyTimer = 120;
			CoinVariabletocollect = 20;
			Levels[9].SetActive (true);
			player.transform.position = StartingPositions[9].position;
			player.transform.rotation = StartingPositions[9].rotation;
		}



		GameStartPanel.SetActive (true);
		// Time.deltaTime is 0 while timeScale is 0, so RunningTimer does not advance behind the
		// start panel until startButton sets the scale back to 1.
		Time.timeScale = 0;

	}


	// Update is called once per frame
	void Update ()
	{
		// Only hides the button; nothing in this class shows it again.
		if (!RCC_UIDashboardButton.startorkilleng) {
			startOrKillButton.SetActive (false);
		}

		// RunningTimer counts up from 0. The fail check only fires while
		// PlayerManager.TimeStopVariableOnLevelComplete is 0.
		RunningTimer += Time.deltaTime;
		if (RunningTimer >= MyTimer && CheckToDisplayFailPanelOnce && PlayerManager.TimeStopVariableOnLevelComplete == 0) {
			CheckToDisplayFailPanelOnce = false;
			StartCoroutine (GameFailCoroutine ());
		}

		CoinText.text = CoinVariable + " / " + CoinVariabletocollect;
		// "f0" shows elapsed time rounded to whole seconds.
		TimerText.text = RunningTimer.ToString ("f0");

		CoinBonusVar = CoinVariable;
		coinBonus.text = "" + CoinBonusVar;
		// Example: with a 75-second limit, the stop value at 30 and 4 coins collected, the time
		// bonus is 45 and the total is 50 + 4 + 45 = 99. While the stop value is 0, the bonus
		// equals the full limit.
		timeBonusVar = MyTimer -PlayerManager.TimeStopVariableOnLevelComplete;
		timeBonus.text = "" + timeBonusVar.ToString ("f0");
		totalRewardCount = 50 + CoinBonusVar + timeBonusVar;
		TotalReward.text = "" + totalRewardCount.ToString ("f0");


		// The if/else lets one Escape press either open or close the pause panel, never both in
		// the same frame.
		if (!GamePausedPanel.activeInHierarchy) {
			if (Input.GetKeyDown (KeyCode.Escape)) 
			{
				GamePausedPanel.SetActive (true);
				Time.timeScale = 0f;
			}
		} 
		else if (GamePausedPanel.activeInHierarchy && Input.GetKeyDown (KeyCode.Escape)) 
		{
			GamePausedPanel.SetActive (false);
			Time.timeScale = 1f;
		}

	}

	public void RestartButton()

	{
		// Also sets "next" to 1 before loading the menu, the same as NextButton; MainmenuButton
		// leaves that key unchanged.
		AdManager.Ads ();
		PlayerPrefs.SetInt("next" , 1);
		LoadingPanel.SetActive(true);
		SceneManager.LoadScene ("MainMenu");

	}


	public void cancelLove()
	{
		love.SetActive (false);
	}


	public void NextButton()
	{
		AdManager.Ads ();
		LoadingPanel.SetActive(true);
		PlayerPrefs.SetInt("next" , 1);
		SceneManager.LoadScene ("MainMenu");
	}

	public void MainmenuButton()
	{
		AdManager.Ads ();
		LoadingPanel.SetActive(true);
		SceneManager.LoadScene ("MainMenu");
	}
	public void ResumeButton()
	{
		GamePausedPanel.SetActive (false);
		Time.timeScale = 1f;
	}

	public void PauseGameButton()
	{
		GamePausedPanel.SetActive (true);
		Time.timeScale = 0;
	}

	public void startButton()
	{
		Time.timeScale = 1; 
		GameStartPanel.SetActive (false); 
	} 

	public void My_RewardCoins () 
	{
		// Adds the reward computed by the most recent Update, truncated by the int cast, so 99.6
		// adds 99.
		PlayerPrefs.SetInt ("coins", PlayerPrefs.GetInt ("coins", 0) + (int)totalRewardCount);
	}

	/// <summary>
	/// Disables the gas and brake controls and mutes every active audio source right away. The fail
	/// panel appears 1.5 seconds later, and then time is frozen. WaitForSeconds uses scaled time,
	/// so the panel is held back while timeScale is 0.
	/// </summary>
	public IEnumerator GameFailCoroutine()
	{
		brake.SetActive (false);
		Gas.SetActive (false);
		TimerObject.SetActive (false);
		AudioSource[] audioSourceObjects = FindObjectsOfType<AudioSource>();
		foreach (AudioSource audioObj in audioSourceObjects) {
			audioObj.mute = true;
		}
		yield return new WaitForSeconds (1.5f);
		GameFailPanel.SetActive (true);
		Time.timeScale = 0;
	}

	public void SettingButton()
	{
		SettingsPanel.SetActive (true);
	}

	public void SettingbackButton()
	{
		SettingsPanel.SetActive (false);
	}

	public void ArrowsControl()
	{
		// Indices 0, 1 and 2 here match the saved "control" values that Start reads. These buttons
		// do not write PlayerPrefs, so the choice lasts only for this scene.
		rccMobileButtonsScript.ChangeController (0);
		SettingsPanel.SetActive (false);
	}

	public void TiltControl()
	{
		rccMobileButtonsScript.ChangeController (1);
		SettingsPanel.SetActive (false);
	}

	public void SteeringControl()
	{
		rccMobileButtonsScript.ChangeController (2);
		SettingsPanel.SetActive (false);
	}


}
