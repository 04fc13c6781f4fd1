using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Level countdown driven by a one-second coroutine that restarts itself through Start until time
/// reaches zero.
/// </summary>
public class Timer : MonoBehaviour {
    public Text TimerText;
    public float Minutes;
    public float Seconds;
    public GameObject TimesUpDialog;
    LevelManagers lm;
	
	private void OnEnable()
	{
		Time.timeScale = 1f;
		 lm = FindObjectOfType(typeof(LevelManagers)) as LevelManagers;
	}
	
	// Use this for initialization
	void Start () {

        
        StartCoroutine(Wait());
    }
	
	// Update is called once per frame
	void Update () {

        if (Seconds < 10)
        {
            TimerText.text = Minutes + ":" + "0" + Seconds;

        }
        if (Seconds > 9)
        {
            TimerText.text = Minutes + ":" + Seconds;
        }


    }
    public void CountDown()
    {

        // When seconds reach 0 and a minute is left, it is borrowed and seconds reset to 60, then
        // decremented to 59 below, e.g. 2:00 becomes 1:59; a tick at 0:00 stays there.
        if (this.Seconds <= 0 && this.Minutes > 0)
        {
            MinusMinute();
            Seconds = 60.0f;
        }
        if (Seconds > 0)
        {
            MinusSeconds();
        }
        // At 0:00 the level is failed; otherwise Start schedules the next one-second tick.
        if (Minutes <= 0 && Seconds <= 0)
        {
            
            Time.timeScale = 1;
			 lm = FindObjectOfType(typeof(LevelManagers)) as LevelManagers;
            lm.LevelField();
        }
        else
        {
            Start();



        }


        

    }
	
	IEnumerator delay() {

        yield return new WaitForSeconds(2);
    }
	
    public void MinusMinute()
    {
        --Minutes;
    }

    public void MinusSeconds()
    {
        --Seconds;
    }
    public IEnumerator Wait()
    {
        yield return new WaitForSeconds(1.0f);

        CountDown();
    }


    /// <summary>
    /// Zeroing both fields makes the next tick end the level through LevelField.
    /// </summary>
    public void StopTimer()
    {
        this.Seconds = 0;
        this.Minutes = 0;
    }

	public void revive()
	{
	// A countdown stopped by RewardedVideoDialogueShow is still waiting; end it so only one runs.
	StopAllCoroutines();
	Start();
	}
	
}
