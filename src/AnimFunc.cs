/*
 * Watches the fill amount of this object's Image. Once it reaches zero, it hides both video
 * dialogues, restores normal time scale and calls LevelField on the scene's LevelManagers. It then
 * disables its own Animator and this component.
 */
using UnityEngine;
using UnityEngine.UI;
 
public class AnimFunc : MonoBehaviour{
public GameObject NoVideoAvailableDialogue;
public GameObject RewardedVideoDialogue;
public LevelManagers lm;
    // Use this for initialization
    void Start () {
        
        lm= FindObjectOfType(typeof(LevelManagers)) as LevelManagers;
    }

    // Update is called once per frame
    void Update () {
		if(this.gameObject.GetComponent<Image>().fillAmount==0)
		{
		DialoguesOff();
		}
    }

 public void DialoguesOff()
{
Time.timeScale = 1;
	lm = FindObjectOfType(typeof(LevelManagers)) as LevelManagers;
	
NoVideoAvailableDialogue.SetActive(false);
RewardedVideoDialogue.SetActive(false);
	lm.LevelField();
	this.gameObject.GetComponent<Animator>().enabled = false;
	this.gameObject.GetComponent<AnimFunc>().enabled = false;
	
}
}
