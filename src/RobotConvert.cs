/*
 * Switches the player between a drivable car and a walking robot, playing a transform animation in
 * between. OnclickCar toggles the mode. From car mode it shows the CarRobot animation at the car's
 * last position, and after 2 seconds CarChnageRobot hands the minimap, compass and UI to the
 * robot. From robot mode it plays the reverse animation at the robot's position, and RobotChnage
 * then restores the car, camera and UI. Update records both positions every frame, so each
 * transform starts where the player currently is.
 */
using UnityEngine;
using UnityEngine.UI;

public class RobotConvert : MonoBehaviour
{

    /// <summary>
    /// 0 is car mode and 1 is robot mode; it flips when a switch starts, not when its animation
    /// ends.
    /// </summary>
    private int mode;
    public GameObject InnerRobot_third;
    public GameObject CaRFPS;
    public GameObject Fpsplayer;
    public InputControl icc;
    public GameObject robotUI;
    public GameObject carUI;
    public GameObject robotCanvas;
    public GameObject CarCanvas;
    public GameObject Minimap;
    public GameObject robot;
    public GameObject vc;
    public GameObject WalkingRobot;
    public GameObject CarRobot;
    public GameObject Rcccam;
    public GameObject fade;
    public InputControl inp;
    Vector3 carlocation;
    Vector3 robotlocation;
    Vector3 carrotate;
    Vector3 robotrotate;

    // Use this for initialization
    void Start()
    {
        mode = 0;
    }

	// Update is called once per frame
	void Update () {
        carlocation = vc.transform.position;
        // Tracks WalkingRobot's second child, the same child that is reset to a small local offset
        // on entering robot mode.
        robotlocation = WalkingRobot.transform.GetChild(1).position;
    }


    void GiveWeapon()
    {
        inp = FindObjectOfType(typeof(InputControl)) as InputControl;
        inp.selectNextPress = true;
    }

    void InnerRobotTrue()
    {
        InnerRobot_third.SetActive(true);
    }

    public void OnclickCar()
    {
        // mode 0 means car mode and 1 means robot mode; each click switches to the other and
        // flips the flag, once the 2 s transform of the last click has ended.
        if (IsInvoking("CarChnageRobot") || IsInvoking("RobotChnage"))
            return;
        if (mode == 0)
        {
            Invoke("InnerRobotTrue",2.0f);
            fade.SetActive(true);
            CarRobot.SetActive(true);
            vc.gameObject.SetActive(false);
            CarRobot.transform.position = carlocation;
            CarRobot.GetComponent<Animator>().SetBool("CartoRobot", true);
            Rcccam.GetComponent<RCC_Camera>().playerCar = CarRobot.transform;
            WalkingRobot.transform.position = carlocation;
            // Puts that child just above its parent, so the walking robot starts at the car's
            // spot.
            WalkingRobot.transform.GetChild(1).transform.localPosition = new Vector3(0, 0.2f, 0);
            Invoke("CarChnageRobot", 2f);
            mode = 1;
        }
        else if (mode == 1)
        {
            InnerRobot_third.SetActive(false);
            fade.SetActive(true);
            robot.SetActive(true);
            WalkingRobot.gameObject.SetActive(false);
            robot.transform.position = robotlocation;
            robot.GetComponent<Animator>().SetBool("RobottoCar", true);
            Rcccam.GetComponent<RCC_Camera>().playerCar = robot.transform;
            Rcccam.SetActive(true);
            Invoke("RobotChnage", 2f);

            // Moves the car while it is still inactive, so it reappears at the robot's position
            // when RobotChnage activates it.
            vc.transform.position = robotlocation;

            mode = 0;

        }
       
    }



    void CarChnageRobot()
    {
        CarRobot.GetComponent<Animator>().SetBool("CartoRobot", false);
        fade.SetActive(false);
        CarRobot.SetActive(false);
        Minimap.GetComponent<bl_MiniMap>().SetTarget(Fpsplayer);
        Minimap.GetComponent<bl_MMCompass>().Target = Fpsplayer.transform;
        Rcccam.SetActive(false);
        WalkingRobot.gameObject.SetActive(true);
        robotUI.SetActive(true);
        carUI.SetActive(false);
        // Weapon selection comes 3 seconds after this point: Avi waits 2 seconds, then schedules
        // GiveWeapon 1 second later.
        Invoke("Avi", 2f);
    }
    void RobotChnage()
    {
        robot.GetComponent<Animator>().SetBool("RobottoCar", false);

        fade.SetActive(false);
        robot.SetActive(false);
        robotUI.SetActive(false);
        carUI.SetActive(true);
        Minimap.GetComponent<bl_MiniMap>().SetTarget(vc);
        Minimap.GetComponent<bl_MMCompass>().Target = vc.transform;
        vc.gameObject.SetActive(true);
        Rcccam.GetComponent<RCC_Camera>().playerCar = vc.transform;

    }
    void Avi()
    {
        Invoke("GiveWeapon",1f);
    }
	
}
