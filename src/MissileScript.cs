/*
 * Drives a launched projectile: it gets a fixed forward velocity on start and is destroyed after 2
 * seconds unless it hits something first. On a trigger it reacts by the other collider's tag.
 * Traffic is destroyed, with an effect loaded from Resources placed at its position. Roads spawns
 * the same effect at the projectile's own position. Flesh hides the hit object's grandparent and
 * counts the hit toward the active level through the shared LevelManagers.Count, calling
 * onComplete when the level's target is reached.
 */
using UnityEngine;
using UnityEngine.UI;

public class MissileScript : MonoBehaviour {
 public AudioClip MissileExplosion;
    public AudioSource MissileS;
    GameObject EText;
    GameObject parent;
    public GameObject flare;


    void Start () {


        EText = GameObject.FindGameObjectWithTag("Count");
        float pointingAngle = GameObject.Find("Car_Texture").transform.eulerAngles.y;
        // Velocity is set once: at 300 units per second along transform.forward, the 2-second
        // Destroy below limits travel to about 600 units if nothing slows it.
        this.gameObject.GetComponent<Rigidbody>().velocity = transform.forward * 300;
        Destroy(this.gameObject, 2.0f);

    }

    private void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "traffic")
        {
                                // The sound plays on the assigned AudioSource, which can be
                                // another object, so it is not cut off when this projectile is
                                // destroyed.
                                MissileS.PlayOneShot(MissileExplosion);


            GameObject ps = (GameObject)Instantiate(Resources.Load("123", typeof(GameObject)));
           
            // The effect is placed at the hit object and removed after 4 seconds, independent of
            // the projectile's own lifetime.
            ps.transform.position = col.gameObject.transform.position;
            Destroy(ps, 4.0f);
            // Destroy takes effect at the end of the frame, so the tag checks below still run in
            // this call after both objects are marked.
            Destroy(col.gameObject);
            Destroy(this.gameObject);
        }
        if (col.gameObject.tag == "Roads")
        {

                                MissileS.PlayOneShot(MissileExplosion);

            GameObject bomb = (GameObject)Instantiate(Resources.Load("123", typeof(GameObject)));
         // For a road hit the effect uses the projectile's own position, since the road itself
         // stays in place.
         bomb.transform.position = this.gameObject.transform.position;
            Destroy(bomb, 4.0f);


            Destroy(this.gameObject);
        }


        // Re-read at each hit, so it reflects whichever Count-tagged object is present at that
        // moment.
        EText = GameObject.FindGameObjectWithTag("Count");
        if (col.gameObject.tag == "Flesh")
        {
            // Hides the hit collider's grandparent before any level check, so the target
            // disappears even when no level name below matches; the Flesh collider must sit at
            // least two levels deep.
            col.gameObject.transform.parent.parent.gameObject.SetActive(false);
            // Each block matches one level: level N writes Count/N into CountTexts[N-1] and
            // completes at Count == N. Only the level 2 and level 3 blocks play the explosion
            // sound here.
            if (EText.name == "Level-2Text")
            {
                                MissileS.PlayOneShot(MissileExplosion);
                LevelManagers.Count++;
                LevelManagers.ls.CountTexts[1].text = LevelManagers.Count.ToString() + "/2";
               
                 Destroy(col.gameObject, 0);
                // With a delay of 0, this projectile is removed at the end of the frame instead of
                // lingering after a counted hit.
                Destroy(this.gameObject, 0);


                // Equality test: with Count at 1 on Level-2Text, this hit makes it 2, shows 2/2
                // and calls onComplete; a later hit reaching 3 would not call it again.
                if (LevelManagers.Count == 2)
                {


                    LevelManagers.ls.onComplete();

                }



            }

            if (EText.name == "Level-3Text")
            {

                    MissileS.PlayOneShot(MissileExplosion);

                LevelManagers.Count++;
                LevelManagers.ls.CountTexts[2].text = LevelManagers.Count.ToString() + "/3";




                Destroy(col.gameObject, 0);
                Destroy(this.gameObject, 0);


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
                Destroy(this.gameObject, 0);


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
                Destroy(this.gameObject, 0);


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
                Destroy(this.gameObject, 0);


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
                Destroy(this.gameObject, 0);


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
                Destroy(this.gameObject, 0);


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
                Destroy(this.gameObject, 0);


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
                Destroy(this.gameObject, 0);


                if (LevelManagers.Count == 10)
                {


                    LevelManagers.ls.onComplete();

                }


            }

        }

    }


    void flarefalse()
    {
        flare.SetActive(false);
    }
}
