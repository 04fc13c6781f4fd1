/*
 * Runs one gameplay level chosen by the saved LevelNo value, 1 to 10. Awake places the car and
 * camera at that level's start point, enables the level and its kill counter, freezes time and
 * types out the objective. onObjOK restarts time, which lets the scaled-time Invoke chain
 * VehicleRobot, then aainconvert, then again bring in that level's enemy. Kill totals arrive
 * through RobotKillCount, and reaching the target calls onComplete, which raises UnlockLevels and
 * shows the complete dialogue. Most methods pair a panel with a Time.timeScale change, and because
 * Invoke delays run on scaled time, each delayed freeze or reveal only fires while time is
 * running.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LevelManagers : MonoBehaviour
{
	/// <summary>
	/// Static handle to the current instance, assigned in Awake, so a scene reload replaces it with
	/// the new manager.
	/// </summary>
	public static LevelManagers ls = null;
	public Image reviveTimeBar;
	public GameObject RewardedTimerVideoDialogue;
	public GameObject NoVideoAvailableDialogue;
	private int lightsOff;
	public GameObject CarSoundon;
	public GameObject CarFPS;
	RobotConvert robotConvert;
	public GameObject L2_Enemy;
	public GameObject L3_Enemy;
	public GameObject L4_Enemy;
	public GameObject L5_Enemy;
	public GameObject L6_Enemy;
	public GameObject L7_Enemy;
	public GameObject L8_Enemy;
	public GameObject L9_Enemy;
	public GameObject L10_Enemy;
	public GameObject Walkingrobot;
	public GameObject Vehicle;
	public GameObject walkRobot;
	public Text CountValue;
	private int value;
	/// <summary>
	/// Static and reset to 0 in both Awake and Start; this class never raises it, because kill
	/// totals come in as RobotKillCount's argument instead.
	/// </summary>
	public static int Count;
	public GameObject Car;
	public Text msgtext;
	public AudioClip type_clip;
	public AudioSource txt_sound;
	public AudioClip AkSound;
	public GameObject Objective;
	/// <summary>
	/// Levels, Level_Start_Point and CountTexts are all indexed by uservalue - 1, so each needs ten
	/// entries for level 10 to set up.
	/// </summary>
	public GameObject[] Levels;
	public GameObject[] Level_Start_Point;
	public GameObject LevelCompleteDialouge;
	public GameObject Rcccam;
	public GameObject Pause_Dialouge_Box;
	public GameObject Levelfield;
	public GameObject Rate_us_Dialouge;
	public Text[] CountTexts;
	/// <summary>
	/// Level number read from PlayerPrefs "LevelNo" in Awake; every per-level branch and switch in
	/// this class keys on it.
	/// </summary>
	public int uservalue;
	public GameObject fadee;
	public GameObject gamObject;
	private MeshRenderer[] meshes;
	public Texture[] textures;
	private GameObject Cars;
	private GameObject activeLevel;
	private Timer timer;
	void Start()
	{

		robotConvert = FindObjectOfType<RobotConvert>();
		Count = 0;
	}

	/// <summary>
	/// Appends one character every 0.1 s of real time with a typing click, so the text still
	/// animates while Awake holds Time.timeScale at 0; a 20-character line takes about 2 s.
	/// </summary>
	IEnumerator WriteObjectiveText(string objectiveText)
	{
		for (int i = 0; i < objectiveText.Length; i++)
		{
			yield return new WaitForSecondsRealtime(0.1f);
			txt_sound.PlayOneShot(type_clip);
			msgtext.text += objectiveText[i];
		}

	}
	void Awake()
	{
		Count = 0;
		ls = this;
		// Time.timeScale is static and survives scene loads, so a reload after a frozen dialogue
		// would otherwise start paused.
		Time.timeScale = 1;
		// A LevelNo outside 1 to 10, including the 0 read when the key was never saved, matches no
		// branch below, so no level is enabled and time stays at 1.
		uservalue = PlayerPrefs.GetInt("LevelNo");
		if (uservalue == 1)
		{
			CountTexts[0].gameObject.SetActive(true);
			// Level 1 has no kill target, so its counter reads 0/0 and RobotKillCount's case 1
			// only rewrites the text.
			CountTexts[0].GetComponent<Text>().text = 0 + "/0";
			Car.transform.position = Level_Start_Point[0].transform.position;
			Car.transform.rotation = Level_Start_Point[0].transform.rotation;
			Rcccam.GetComponent<RCC_Camera>().playerCar = Car.transform;

			Levels[0].SetActive(true);
			msgtext.text = string.Empty;
			// Time stays frozen until onObjOK restarts it; the typing coroutine uses real time, so
			// it runs regardless.
			Time.timeScale = 0;
			Objective.SetActive(true);
			StartCoroutine(WriteObjectiveText("在这个任务中：你必须到达警察局。"));
		}
		if (uservalue == 2)
		{
			CountTexts[1].gameObject.SetActive(true);
			// Levels 2 to 10 each need as many kills as their number, shown as Count, which is 0
			// here, over that target.
			CountTexts[1].GetComponent<Text>().text = Count + "/2";
			Car.transform.position = Level_Start_Point[1].transform.position;
			Car.transform.rotation = Level_Start_Point[1].transform.rotation;
			Rcccam.GetComponent<RCC_Camera>().playerCar = Car.transform;
			Levels[1].SetActive(true);
			// Scaled-time delay: with timeScale at 0 this cannot fire until onObjOK restarts time,
			// after which VehicleRobot runs about one second later.
			Invoke("VehicleRobot", 1f);
			msgtext.text = string.Empty;
			Time.timeScale = 0;
			Objective.SetActive(true);
			StartCoroutine(WriteObjectiveText("在这个任务中：你必须杀死2个敌人。"));
		}
		if (uservalue == 3)
		{
			CountTexts[2].gameObject.SetActive(true);
			CountTexts[2].GetComponent<Text>().text = Count + "/3";
			Car.transform.position = Level_Start_Point[2].transform.position;
			Car.transform.rotation = Level_Start_Point[2].transform.rotation;
			Rcccam.GetComponent<RCC_Camera>().playerCar = Car.transform;
			Levels[2].SetActive(true);
			Invoke("VehicleRobot", 1f);
			msgtext.text = string.Empty;
			Time.timeScale = 0;
			Objective.SetActive(true);
			StartCoroutine(WriteObjectiveText("在这个任务中：你必须杀死3个敌人。"));
		}
		if (uservalue == 4)
		{
			CountTexts[3].gameObject.SetActive(true);
			CountTexts[3].GetComponent<Text>().text = Count + "/4";
			Car.transform.position = Level_Start_Point[3].transform.position;
			Car.transform.rotation = Level_Start_Point[3].transform.rotation;
			Rcccam.GetComponent<RCC_Camera>().playerCar = Car.transform;
			Levels[3].SetActive(true);
			Invoke("VehicleRobot", 1f);
			msgtext.text = string.Empty;
			Time.timeScale = 0;
			Objective.SetActive(true);
			StartCoroutine(WriteObjectiveText("在这个任务中：你必须杀死4个敌人。"));
		}
		if (uservalue == 5)
		{
			CountTexts[4].gameObject.SetActive(true);
			CountTexts[4].GetComponent<Text>().text = Count + "/5";
			Car.transform.position = Level_Start_Point[4].transform.position;
			Car.transform.rotation = Level_Start_Point[4].transform.rotation;
			Rcccam.GetComponent<RCC_Camera>().playerCar = Car.transform;
			Levels[4].SetActive(true);
			Invoke("VehicleRobot", 1f);
			msgtext.text = string.Empty;
			Time.timeScale = 0;
			Objective.SetActive(true);
			StartCoroutine(WriteObjectiveText("在这个任务中：你必须杀死5个敌人。"));
		}
		if (uservalue == 6)
		{
			CountTexts[5].gameObject.SetActive(true);
			CountTexts[5].GetComponent<Text>().text = Count + "/6";
			Car.transform.position = Level_Start_Point[5].transform.position;
			Car.transform.rotation = Level_Start_Point[5].transform.rotation;
			Rcccam.GetComponent<RCC_Camera>().playerCar = Car.transform;
			Levels[5].SetActive(true);
			Invoke("VehicleRobot", 1f);
			msgtext.text = string.Empty;
			Time.timeScale = 0;
			Objective.SetActive(true);
			StartCoroutine(WriteObjectiveText("在这个任务中：你必须杀死6个敌人。"));
		}
		if (uservalue == 7)
		{
			CountTexts[6].gameObject.SetActive(true);
			CountTexts[6].GetComponent<Text>().text = Count + "/7";
			Car.transform.position = Level_Start_Point[6].transform.position;
			Car.transform.rotation = Level_Start_Point[6].transform.rotation;
			Rcccam.GetComponent<RCC_Camera>().playerCar = Car.transform;
			Levels[6].SetActive(true);
			Invoke("VehicleRobot", 1f);
			msgtext.text = string.Empty;
			Time.timeScale = 0;
			Objective.SetActive(true);
			StartCoroutine(WriteObjectiveText("在这个任务中：你必须杀死7个敌人。"));
		}
		if (uservalue == 8)
		{
			CountTexts[7].gameObject.SetActive(true);
			CountTexts[7].GetComponent<Text>().text = Count + "/8";
			Car.transform.position = Level_Start_Point[7].transform.position;
			Car.transform.rotation = Level_Start_Point[7].transform.rotation;
			Rcccam.GetComponent<RCC_Camera>().playerCar = Car.transform;
			Levels[7].SetActive(true);
			Invoke("VehicleRobot", 1f);
			msgtext.text = string.Empty;
			Time.timeScale = 0;
			Objective.SetActive(true);
			StartCoroutine(WriteObjectiveText("在这个任务中：你必须杀死8个敌人。"));
		}
		if (uservalue == 9)
		{
			CountTexts[8].gameObject.SetActive(true);
			CountTexts[8].GetComponent<Text>().text = Count + "/9";
			Car.transform.position = Level_Start_Point[8].transform.position;
			Car.transform.rotation = Level_Start_Point[8].transform.rotation;
			Rcccam.GetComponent<RCC_Camera>().playerCar = Car.transform;
			Levels[8].SetActive(true);
			Invoke("VehicleRobot", 1f);
			msgtext.text = string.Empty;
			Time.timeScale = 0;
			Objective.SetActive(true);
			StartCoroutine(WriteObjectiveText("在这个任务中：你必须杀死9个敌人。"));
		}
		if (uservalue == 10)
		{
			CountTexts[9].gameObject.SetActive(true);
			CountTexts[9].GetComponent<Text>().text = Count + "/10";
			Car.transform.position = Level_Start_Point[9].transform.position;
			Car.transform.rotation = Level_Start_Point[9].transform.rotation;
			Rcccam.GetComponent<RCC_Camera>().playerCar = Car.transform;
			Levels[9].SetActive(true);
			Invoke("VehicleRobot", 1f);
			msgtext.text = string.Empty;
			Time.timeScale = 0;
			Objective.SetActive(true);
			StartCoroutine(WriteObjectiveText("在这个任务中：你必须杀死10个敌人。"));
		}
	}

	/// <summary>
	/// Takes the caller's running kill total rather than an increment; it rewrites the counter as x
	/// over the target and calls onComplete only when x equals the target exactly, e.g. level 4
	/// with x = 4 shows 4/4 and completes.
	/// </summary>
	public void RobotKillCount(int x)
	{
		switch (uservalue)
		{
			case 1:
				{
					CountTexts[0].text = x.ToString() + "/0";
				}
				break;
			case 2:
				{
					CountTexts[1].text = x.ToString() + "/2";
					if (x == 2)
					{
						onComplete();
					}
				}
				break;
			case 3:
				{
					CountTexts[2].text = x.ToString() + "/3";
					if (x == 3)
					{
						onComplete();
					}
				}
				break;
			case 4:
				{
					CountTexts[3].text = x.ToString() + "/4";
					if (x == 4)
					{
						onComplete();
					}
				}
				break;
			case 5:
				{
					CountTexts[4].text = x.ToString() + "/5";
					if (x == 5)
					{
						onComplete();
					}
				}
				break;
			case 6:
				{
					CountTexts[5].text = x.ToString() + "/6";
					if (x == 6)
					{
						onComplete();
					}
				}
				break;
			case 7:
				{
					CountTexts[6].text = x.ToString() + "/7";
					if (x == 7)
					{
						onComplete();
					}
				}
				break;
			case 8:
				{
					CountTexts[7].text = x.ToString() + "/8";
					if (x == 8)
					{
						onComplete();
					}
				}
				break;
			case 9:
				{
					CountTexts[8].text = x.ToString() + "/9";
					if (x == 9)
					{
						onComplete();
					}
				}
				break;
			case 10:
				{
					CountTexts[9].text = x.ToString() + "/10";
					if (x == 10)
					{
						onComplete();
					}
				}
				break;
		}
	}
	public void Pause()
	{
	    // The pause panel appears at once, but time only stops 1.5 seconds later in PauseDelay, so
	    // scaled Invokes still run during that gap; Resume cancels it when it comes first.
	    UIData._Instance.ShowAd("show");
		CarSoundon.gameObject.GetComponent<PoliceLights>().activeLight = false;
		Pause_Dialouge_Box.SetActive(true);
		Invoke("PauseDelay", 1.5f);
	}
	void PauseDelay()
	{
		Time.timeScale = 0;
	}
	/// <summary>
	/// The reloaded scene's Awake resets Time.timeScale, so it is not restored here.
	/// </summary>
	public void Restart()
	{
		CarSoundon.gameObject.GetComponent<PoliceLights>().activeLight = true;
		Levelfield.SetActive(false);
		LevelCompleteDialouge.SetActive(false);
		SceneManager.LoadScene("GamePlay");
	}
	public void Resume()
	{
		CarSoundon.gameObject.GetComponent<PoliceLights>().activeLight = true;
		// Drops a PauseDelay still pending from Pause, so it cannot freeze time again right after
		// this resume.
		CancelInvoke("PauseDelay");
		Time.timeScale = 1;
		Pause_Dialouge_Box.SetActive(false);
	}
	public void MainMenu()
	{

		CarSoundon.gameObject.GetComponent<PoliceLights>().activeLight = true;
		// Time is restored before leaving because the scale carries into the next scene.
		Time.timeScale = 1;
		SceneManager.LoadScene("MainMenu");
	}
	/// <summary>
	/// Advances the saved LevelNo and reloads GamePlay, whose Awake reads it: 4 becomes 5, while 10
	/// wraps back to 1.
	/// </summary>
	public void Next()
	{
		CarSoundon.gameObject.GetComponent<PoliceLights>().activeLight = true;
		Time.timeScale = 1;
		int last_no = PlayerPrefs.GetInt("LevelNo");
		if (last_no < 10)
		{
			PlayerPrefs.SetInt("LevelNo", last_no + 1);
			Levels[1].SetActive(true);
		}
		else
		{
			PlayerPrefs.SetInt("LevelNo", 1);
		}
		SceneManager.LoadScene("GamePlay");
	}
	public void onComplete()
	{
		CarSoundon.gameObject.GetComponent<PoliceLights>().activeLight = false;
		int x = PlayerPrefs.GetInt("UnlockLevels");
		// Raises UnlockLevels only when uservalue + 1 is higher, so replaying an earlier level
		// never lowers progress: finishing level 3 with UnlockLevels at 5 leaves 5, while with 2
		// it becomes 4.
		if (uservalue + 1 > x)
		{
			PlayerPrefs.SetInt("UnlockLevels", uservalue + 1);
		}
		if (uservalue == 2 || uservalue == 6 || uservalue == 10)
		{
			print("第二关");
			// The dialogue appears after 2 s of scaled time, so play keeps running until then.
			Invoke("CompleteTimescaledelay", 2f);
		}
		else
		{
			Invoke("CompleteTimescaledelay", 2f);
		}
	}
	/// <summary>
	/// Shows the complete dialogue, then freezes time, which also stalls every other scaled Invoke
	/// until a button restores the scale.
	/// </summary>
	void CompleteTimescaledelay()
	{
	    UIData._Instance.ShowAd("show");
	    print("11111111111111==========");
		LevelCompleteDialouge.SetActive(true);
		Time.timeScale = 0;
	}

	public void RewardedVideoDialogueShow(string check)
	{
		// Disables the countdown on the object tagged LevelL and freezes time while the
		// rewarded-video offer is up.
		activeLevel = GameObject.FindGameObjectWithTag("LevelL");
		activeLevel.gameObject.GetComponent<Timer>().enabled = false;
		Time.timeScale = 0;
	}

	/// <summary>
	/// Refills the revive bar and restarts the countdown. Minutes and Seconds are assigned after
	/// timer.revive(), so the per-level values below are what remain: 1:30 for levels 1 and 2, 2:00
	/// for levels 3 and 4, then 30 s more per level up to 5:00 at level 10.
	/// </summary>
	public void AfterTimerWatchVideo()
	{
		reviveTimeBar.fillAmount = 1;
		timer = FindObjectOfType<Timer>();
		Time.timeScale = 1;
		activeLevel = GameObject.FindGameObjectWithTag("LevelL");
		RewardedTimerVideoDialogue.SetActive(false);
		activeLevel.gameObject.GetComponent<Timer>().enabled = true;
		timer.revive();
		switch (uservalue)
		{
			case 1:
				print("350----vbosdho");
				Time.timeScale = 1;
				timer.Minutes = 1;
				timer.Seconds = 30;

				activeLevel.gameObject.GetComponent<Timer>().enabled = true;
				break;
			case 2:
				timer.Minutes = 1;
				timer.Seconds = 30;
				Time.timeScale = 1;
				activeLevel.gameObject.GetComponent<Timer>().enabled = true;
				break;
			case 3:
				timer.Minutes = 2;
				timer.Seconds = 0;
				Time.timeScale = 1;
				activeLevel.gameObject.GetComponent<Timer>().enabled = true;
				break;
			case 4:
				timer.Minutes = 2;
				timer.Seconds = 0;
				Time.timeScale = 1;
				activeLevel.gameObject.GetComponent<Timer>().enabled = true;
				break;
			case 5:
				timer.Minutes = 2;
				timer.Seconds = 30;
				Time.timeScale = 1;
				activeLevel.gameObject.GetComponent<Timer>().enabled = true;
				break;
			case 6:
				timer.Minutes = 3;
				timer.Seconds = 0;
				Time.timeScale = 1;
				activeLevel.gameObject.GetComponent<Timer>().enabled = true;
				break;
			case 7:
				timer.Minutes = 3;
				timer.Seconds = 30;
				Time.timeScale = 1;
				activeLevel.gameObject.GetComponent<Timer>().enabled = true;
				break;
			case 8:
				timer.Minutes = 4;
				timer.Seconds = 0;
				Time.timeScale = 1;
				activeLevel.gameObject.GetComponent<Timer>().enabled = true;
				break;
			case 9:
				timer.Minutes = 4;
				timer.Seconds = 30;
				Time.timeScale = 1;
				activeLevel.gameObject.GetComponent<Timer>().enabled = true;
				break;
			case 10:
				timer.Minutes = 5;
				timer.Seconds = 0;
				Time.timeScale = 1;
				activeLevel.gameObject.GetComponent<Timer>().enabled = true;
				break;
		}
	}
	/// <summary>
	/// Time is restored first because LevelField freezes it through a scaled 1.5 s Invoke, which
	/// would never fire at timeScale 0.
	/// </summary>
	public void OkButtonNoVideoAvailable()
	{
		Time.timeScale = 1;
		NoVideoAvailableDialogue.SetActive(false);
		RewardedTimerVideoDialogue.SetActive(false);
		LevelField();
	}

	/// <summary>
	/// Shows the Levelfield panel at once and freezes time 1.5 s later, the same delayed pattern
	/// Pause uses.
	/// </summary>
	public void LevelField()
	{
	    UIData._Instance.ShowAd("show");
		CarSoundon.gameObject.GetComponent<PoliceLights>().activeLight = false;
		Levelfield.SetActive(true);
		Invoke("fieldDelay", 1.5f);
	}
	void fieldDelay()
	{
		Time.timeScale = 0;
	}
	public void rate_us()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.game");
		// As in Later, time runs again so that this scaled-time Invoke can fire after the complete
		// dialogue froze it.
		Time.timeScale = 1;
		Invoke("levelcomoletedilaouge", 2f);
	}
	/// <summary>
	/// Reopens the complete dialogue after 1 s; time must run for that Invoke to fire, and
	/// levelcomoletedilaouge freezes it again.
	/// </summary>
	public void Later()
	{
		Time.timeScale = 1;
		Invoke("levelcomoletedilaouge", 1f);
	}
	/// <summary>
	/// Target of the delayed Invoke from rate_us and Later: it swaps the rate-us panel back to the
	/// complete dialogue and refreezes time.
	/// </summary>
	public void levelcomoletedilaouge()
	{
	    print("22222222222222222==========");
		CarSoundon.gameObject.GetComponent<PoliceLights>().activeLight = false;
		Time.timeScale = 0;
		Rate_us_Dialouge.SetActive(false);
		LevelCompleteDialouge.SetActive(true);
	}
	/// <summary>
	/// Closes the objective and starts play: the walking robot is hidden, the vehicle is shown and
	/// time restarts; the fade overlay is removed after 2 s and CarFPS appears after 5 s, both on
	/// scaled time.
	/// </summary>
	public void onObjOK()
	{
		fadee.SetActive(true);
		walkRobot.SetActive(false);
		Vehicle.SetActive(true);
		txt_sound.gameObject.SetActive(false);
		Objective.SetActive(false);
		Time.timeScale = 1;
		Invoke("CarFps", 5f);
		Invoke("fade", 2f);
	}
	void CarFps()
	{
		CarFPS.gameObject.SetActive(true);
	}

	/// <summary>
	/// Shows the walking robot; 1 s later aainconvert enables the level's enemy and schedules
	/// again, which hides the robot after another 1 s, so it is visible for about 2 s.
	/// </summary>
	void VehicleRobot()
	{
		walkRobot.SetActive(true);
		Invoke("aainconvert", 1f);
	}
	void fade()
	{
		fadee.SetActive(false);
	}

	/// <summary>
	/// Case 1 enables nothing and schedules no again call; Awake never starts this chain for level
	/// 1.
	/// </summary>
	void aainconvert()
	{
		switch (uservalue)
		{
			case 1:
				break;
			case 2:
				L2_Enemy.SetActive(true);
				Invoke("again", 1f);
				break;
			case 3:
				L3_Enemy.SetActive(true);
				Invoke("again", 1f);
				break;
			case 4:
				L4_Enemy.SetActive(true);
				Invoke("again", 1f);
				break;
			case 5:
				L5_Enemy.SetActive(true);
				Invoke("again", 1f);
				break;
			case 6:
				L6_Enemy.SetActive(true);
				Invoke("again", 1f);
				break;
			case 7:
				L7_Enemy.SetActive(true);
				Invoke("again", 1f);
				break;
			case 8:
				L8_Enemy.SetActive(true);
				Invoke("again", 1f);
				break;
			case 9:
				L9_Enemy.SetActive(true);
				Invoke("again", 1f);
				break;
			case 10:
				L10_Enemy.SetActive(true);
				Invoke("again", 1f);
				break;
		}
	}
	void again()
	{
		walkRobot.SetActive(false);
	}
	/// <summary>
	/// lightsOff flips between 0 and 1, so each call inverts the police lights starting from off.
	/// </summary>
	public void CarSoundOn()
	{
		if (lightsOff == 0)
		{
			CarSoundon.gameObject.GetComponent<PoliceLights>().activeLight = false;
			lightsOff = 1;
		}
		else
		{
			CarSoundon.gameObject.GetComponent<PoliceLights>().activeLight = true;
			lightsOff = 0;
		}
	}
}
