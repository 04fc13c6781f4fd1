/*
 * Drives the level-select screen from the saved UnlockLevels count. Start hides the first child of
 * every unlocked level and marks the next locked one, unLockNectLevel opens one more level per
 * call, and OnLevelSelect saves the chosen number as LevelNo before loading GamePlay after a 3 s
 * delay.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LevelSelection : MonoBehaviour
{
    public static LevelSelection ls = null;
	public Button levelunlockButton;
	public GameObject[] locks;
	int lastno;
	public GameObject[] Level;
	public GameObject Loading;
	public Image LoadingLine;
	public GameObject Back;
	public static int level_no;
	public AudioClip butsound;
	public GameObject[] HandAnim;

	Sprite NormelImg;
	public GameObject NoVideoDialouges;

	public static bool obj2;
	
	public GameObject locklvpanel;
	
	public GameObject locklvsurepanel;
	void Awake()
    {
	    // Time.timeScale survives scene loads, and Delay's 3 s Invoke runs on scaled time, so it
	    // needs the scale at 1.
	    Time.timeScale = 1;
        ls = this;
    }
    void Start()
	{
		if(PlayerPrefs.GetInt("UnlockLevels")==10)
		{
			levelunlockButton.gameObject.SetActive(false);
		}
	    lastno = 0;
		int x = PlayerPrefs.GetInt("UnlockLevels");
		// An unsaved key reads 0, so a first run starts with level 1 open.
		if (x == 0)
		{
			x = 1;
			PlayerPrefs.SetInt("UnlockLevels", 1);
		}
		for (int y = 0; y < x && y < Level.Length; y++)
		{
			Level[y].transform.GetChild(0).gameObject.SetActive(false);
		}
		// x is also the index of the first locked level: with x = 3, levels 1 to 3 are cleared and
		// Level[3], which is level 4, gets its marker.
		if (x < 10)
		{
			Level[x].transform.GetChild(0).transform.GetChild(0).gameObject.SetActive(true);
		}
	}
	
	public void unLockNectLevel()
	{
	    UIData._Instance.hideAdBN();
	    locklvpanel.SetActive(false);
	    locklvsurepanel.SetActive(true);
	    UIData._Instance.ShowAd("main");
		int x = PlayerPrefs.GetInt("UnlockLevels");
		print("111111111111====="+x);
		// Opens one level per call, up to 10: at 3, Level[3] loses its first child, 4 is saved and
		// Level[4] gets the marker; at 10 nothing changes.
		if (x < 10)
		{
			Level[x].transform.GetChild(0).gameObject.SetActive(false);
			x++;
			PlayerPrefs.SetInt("UnlockLevels", x);
			if (x < 10)
			{
				Level[x].transform.GetChild(0).transform.GetChild(0).gameObject.SetActive(true);
			}
			print("2222222222222222====="+x);
		}
	}

	public void view()
	{
	    UIData._Instance.ShowAd("main");
		locklvpanel.SetActive(true);
	}
	
	public void closelockpanel()
	{
	    UIData._Instance.hideAdBN();
		locklvpanel.SetActive(false);
	}
	
	public void closelocksure()
	{
	    UIData._Instance.hideAdBN();
		locklvsurepanel.SetActive(false);
	}
	
	public void viewsure()
	{
		UIData._Instance.viewstate = 2;
        UIData._Instance.ShowAdXX ();
	}

	public void ok()
	{
		NoVideoDialouges.SetActive(false);
	}
	public void UnlockLevels ()
    {
		int num=PlayerPrefs.GetInt ("UnlockLevels");
		for (int i=0; i<num;i++){
			Level[i].transform.GetChild(0).gameObject.SetActive(false);
		}
		
	}
	public void OnLevelSelect(int no)
	{
		// no is 1-based; the level loads only when its first child is inactive, and the saved
		// LevelNo is what LevelManagers reads in Awake.
		if (Level[no - 1].transform.GetChild(0).gameObject.activeInHierarchy == false)
		{
			if (lastno != 0) { lastno--; }
			lastno = no;
			PlayerPrefs.SetInt("LevelNo", lastno);
			Loading.SetActive(true);
			LoadingLine.GetComponent<Animation>().Play("LoadingBar");
			Invoke("Delay", 3);

		}
	}
	public void OnPlay()
	{

	}

	void Delay()
    {
	    SceneManager.LoadScene("GamePlay");
    }
	public void onBack()
	{
		SceneManager.LoadScene("RobotSelection");
	}
	public void sounds()
	{
		Camera.main.GetComponent<AudioSource>().PlayOneShot(butsound);
	}
}
