// Stand-in for the advert service: adverts are printed, and a rewarded video always plays to the
// end and hands its reward on by viewstate.
using UnityEngine;

public class UIData
{
    public static UIData _Instance = new UIData();

    /// <summary>What a rewarded video pays for: 1 a robot colour, 2 the next level.</summary>
    public int viewstate;
    public GameObject viewnode1;
    public GameObject viewnode2;

    public void ShowAd(string place)
    {
        MonoBehaviour.print("advert shown: " + place);
    }

    public void hideAdBN()
    {
        MonoBehaviour.print("banner advert hidden");
    }

    public void ShowAdXX()
    {
        MonoBehaviour.print("rewarded video watched");
        if (viewstate == 1)
        {
            viewnode1.GetComponent<RobotSelection>().changecolor();
            viewnode2.GetComponent<RobotSelection>().changecolor();
        }
        else if (viewstate == 2)
        {
            LevelSelection.ls.unLockNectLevel();
        }
    }
}
