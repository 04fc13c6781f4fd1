/*
 * Main-menu buttons: play shows an ad and moves to RobotSelection, and exit opens a confirmation
 * whose Yes quits the application.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MainMenus : MonoBehaviour
{
	public GameObject ExitDialouge;
	public GameObject playButton;
	public GameObject MainCam;
	public static bool obj = false;
	// Start is called before the first frame update
	void Start()
	{
		// Restores normal time, since the scale carries over from a scene left frozen, and keeps
		// the screen from sleeping.
		Time.timeScale = 1;
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		obj = false;
	}

	// Update is called once per frame
	void Update()
	{

	}
	public void onPlay()
	{
	    UIData._Instance.ShowAd("main");
		SceneManager.LoadScene("RobotSelection");
		PlayerPrefs.SetInt("Toggle",1);
	}
	public void onExit()
	{
		ExitDialouge.SetActive(true);
	}
	public void onRateus()
	{
	}
	public void onMoreApp()
	{

	}
	public void No()
	{
		ExitDialouge.SetActive(false);
	}
	public void Yes()
	{
		Application.Quit();
	}
}
