/*
 * Fires projectiles from a button press and counts hits on objects tagged Flesh toward a per-level
 * target. BulletFireDown plays a sound, shows a smoke particle and an image, and spawns a copy of
 * BulletPrefeb at Fireside. It then schedules imgfalse and smoke by name to hide those effects
 * again. OnTriggerEnter finds the active level from the name of the object tagged Count and
 * increments the static LevelManagers.Count. It writes that count into the matching CountTexts
 * entry and calls onComplete when the count equals the level's target.
 */
using UnityEngine;
using UnityEngine.UI;

public class Missile : MonoBehaviour
{
    public Button FiringMissileBtn;
    public GameObject Fireside;
    public GameObject BulletPrefeb;
    public GameObject img;
    /// <summary>
    /// Static, so it is shared by every Missile instance; it is reset to false in Start and set
    /// true on each spawned shot.
    /// </summary>
    public static bool fire;
    public GameObject Flare;
    GameObject EText;
	
    public GameObject SmokeParticle;
    public GameObject MissileBtn;
public AudioClip Missilesound;
	public AudioSource MissileS;
 
	
	
    /// <summary>
    /// Shots spawned by this instance; after 1000, no more projectiles are created, though sound
    /// and effects still play.
    /// </summary>
    int shotCount;
	
	
	
	
    void Start()
    {



        // Cached here but looked up again on every trigger, so hits follow whichever Count-tagged
        // object exists at that moment.
        EText = GameObject.FindGameObjectWithTag("Count");
        shotCount = 0;
        fire = false;
    }


    public void BulletFireDown()
    {
	 MissileS.PlayOneShot(Missilesound);
        SmokeParticle.gameObject.SetActive(true);
        img.gameObject.SetActive(true);
        if (shotCount < 1000)
        {
            shotCount = shotCount + 1;
            fire = true;

            Instantiate(BulletPrefeb, Fireside.transform.position, Fireside.transform.rotation);
        }

        // Invoke finds these methods by their string names, so renaming imgfalse or smoke would
        // leave the effects visible.
        Invoke("imgfalse", 0.1f);
        Invoke("smoke", 0.5f);
    }


    void Interactable()
    {
        MissileBtn.GetComponent<Button>().interactable = true;

    }

    void smoke()
    {
        SmokeParticle.gameObject.SetActive(false);
    }



    void imgfalse()
    {
        img.gameObject.SetActive(false);
    }


    void OnTriggerEnter(Collider col)
    {
        EText = GameObject.FindGameObjectWithTag("Count");
        // Only Flesh hits count. Each block below matches one level by the Count object's name:
        // level N writes Count/N into CountTexts[N-1] and completes when Count equals N.
        if (col.gameObject.tag == "Flesh")
        {
            if (EText.name == "Level-2Text")
            {
                LevelManagers.Count++;
                LevelManagers.ls.CountTexts[1].text = LevelManagers.Count.ToString() + "/2";




                // The target goes at once, while this object stays for 2 more seconds with its
                // collider, so it can still enter other triggers meanwhile.
                Destroy(col.gameObject, 0);
                Destroy(this.gameObject, 2f);


                // Equality test: with Count at 1 on Level-2Text, a hit makes it 2, shows 2/2 and
                // calls onComplete; a later hit reaching 3 does not call it again.
                if (LevelManagers.Count == 2)
                {


                    LevelManagers.ls.onComplete();

                }



            }

            if (EText.name == "Level-3Text")
            {
                LevelManagers.Count++;
                LevelManagers.ls.CountTexts[2].text = LevelManagers.Count.ToString() + "/3";




                Destroy(col.gameObject, 0);
                Destroy(this.gameObject, 2f);


                if (LevelManagers.Count == 3)
                {


                    LevelManagers.ls.onComplete();

                }



            }


            if (EText.name == "Level-4Text") //level
            {
                LevelManagers.Count++;
                LevelManagers.ls.CountTexts[3].text = LevelManagers.Count.ToString() + "/4";




                Destroy(col.gameObject, 0);
                Destroy(this.gameObject, 2f);


                if (LevelManagers.Count == 4)
                {


                    LevelManagers.ls.onComplete();

                }


            }



            if (EText.name == "Level-5Text") //level
            {
                LevelManagers.Count++;
                LevelManagers.ls.CountTexts[4].text = LevelManagers.Count.ToString() + "/5";




                Destroy(col.gameObject, 0);
                Destroy(this.gameObject, 2f);


                if (LevelManagers.Count == 5)
                {


                    LevelManagers.ls.onComplete();

                }


            }





            if (EText.name == "Level-6Text") //level
            {
                LevelManagers.Count++;
                LevelManagers.ls.CountTexts[5].text = LevelManagers.Count.ToString() + "/6";




                Destroy(col.gameObject, 0);
                Destroy(this.gameObject, 2f);


                if (LevelManagers.Count == 6)
                {


                    LevelManagers.ls.onComplete();

                }


            }






            if (EText.name == "Level-7Text")//level
            {
                LevelManagers.Count++;
                LevelManagers.ls.CountTexts[6].text = LevelManagers.Count.ToString() + "/7";




                Destroy(col.gameObject, 0);
                Destroy(this.gameObject, 2f);


                if (LevelManagers.Count == 7)
                {


                    LevelManagers.ls.onComplete();

                }


            }




            if (EText.name == "Level-8Text")//level
            {
                LevelManagers.Count++;
                LevelManagers.ls.CountTexts[7].text = LevelManagers.Count.ToString() + "/8";




                Destroy(col.gameObject, 0);
                Destroy(this.gameObject, 2f);


                if (LevelManagers.Count == 8)
                {


                    LevelManagers.ls.onComplete();

                }


            }





            if (EText.name == "Level-9Text")//level
            {
                LevelManagers.Count++;
                LevelManagers.ls.CountTexts[8].text = LevelManagers.Count.ToString() + "/9";




                Destroy(col.gameObject, 0);
                Destroy(this.gameObject, 2f);


                if (LevelManagers.Count == 9)
                {


                    LevelManagers.ls.onComplete();

                }


            }





            if (EText.name == "Level-10Text")//level
            {
                LevelManagers.Count++;
                LevelManagers.ls.CountTexts[9].text = LevelManagers.Count.ToString() + "/10";




                Destroy(col.gameObject, 0);
                Destroy(this.gameObject, 2f);


                if (LevelManagers.Count == 10)
                {


                    LevelManagers.ls.onComplete();

                }


            }

        }
    }
}
