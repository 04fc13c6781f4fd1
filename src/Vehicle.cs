/*
 * Each frame, moves the FPS object and its second child to the position of this vehicle's first
 * child. When the vehicle enters a trigger tagged L1_Complete, it makes its Rigidbody kinematic
 * and calls onComplete on the LevelManagers found at start.
 */
using UnityEngine;
using UnityEngine.UI;

public class Vehicle : MonoBehaviour {


    public GameObject FPS;
    CharacterDamage cd;
    public GameObject Fade;
    public GameObject Goal;
    public GameObject RccCamera;
    public GameObject Levelmananger;
    public Image Healthbar;
    LevelManagers lm;
    bool isAgain;
    private int i;

    // Use this for initialization
    void Start () {


        cd = FindObjectOfType(typeof(CharacterDamage)) as CharacterDamage;
        lm = FindObjectOfType(typeof(LevelManagers)) as LevelManagers;

    }
    private void Update()
    {
    FPS.transform.position = this.gameObject.transform.GetChild(0).gameObject.transform.position;
        FPS.transform.GetChild(1).gameObject.transform.position = this.gameObject.transform.GetChild(0).gameObject.transform.position;
    }

    private void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "L1_Complete")
        {
            print("complete");
            this.gameObject.GetComponent<Rigidbody>().isKinematic = true;


            lm.onComplete();
        }

    }
}
