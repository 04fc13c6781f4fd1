/*
 * Runs a color selection screen for the robot and car. Picking color 0 retextures this object's
 * renderers at once. Colors 1 to 3 instead show an ad and a panel and hide the car and robot
 * previews. changecolor later applies the value saved under the PlayerPrefs key Color, and the
 * close methods hide the ad banner and bring the previews back. The remaining methods hand off to
 * UIData for ads or load the level selection or main menu scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class RobotSelection : MonoBehaviour {

    public Texture[] textures;
    MeshRenderer[] meshes;
    SkinnedMeshRenderer skinedMesh;


    public GameObject shiyongpanel;
    public GameObject shiyongsurepanel;
    public GameObject robot;
    public GameObject car;

    // Use this for initialization
    void Start () {

        Time.timeScale = 1;
        // The || stops at the first test, so the grandparent's name is read only when the root is
        // not named Robot; in that case this object must have a parent and a grandparent.
        if (this.gameObject.transform.root.name == "Robot" || this.gameObject.transform.parent.transform.parent.name == "Robot2")
            skinedMesh = this.gameObject.GetComponent<SkinnedMeshRenderer>();
        UIData._Instance.viewnode1 = GameObject.Find("Object002");
        UIData._Instance.viewnode2 = GameObject.Find("GameObject22");
    }
	

    public void changeTexture(int value)
    {
        if (value == 0)
        {
            meshes = this.gameObject.GetComponentsInChildren<MeshRenderer>();
            if (this.gameObject.transform.root.name == "Robot")
            {

                // Sets the main texture on the first 80 material slots of this object's
                // SkinnedMeshRenderer, so that renderer needs at least 80 materials.
                for (int i = 0; i < 80; i++)
                {
                    this.gameObject.GetComponent<SkinnedMeshRenderer>().materials[i].mainTexture = textures[0];

                }
            }
            foreach (MeshRenderer m in meshes)
            {
                m.material.mainTexture = textures[0];
            }

        }
        else if (value == 1)
        {

            // Colors 1 to 3 are not applied here; they are only saved below, and changecolor
            // applies them once the panel is confirmed.
            UIData._Instance.ShowAd("main");
                shiyongpanel.SetActive(true);
                car.SetActive(false);
                robot.SetActive(false);
                
        }
        else if (value == 2)
        {

            UIData._Instance.ShowAd("main");
                shiyongpanel.SetActive(true);
                car.SetActive(false);
                robot.SetActive(false);
                
        }
        else if (value == 3)
        {
            UIData._Instance.ShowAd("main");
                shiyongpanel.SetActive(true);
                car.SetActive(false);
                robot.SetActive(false);
                
        }
        
            // Saved for every value, including 1 to 3, which are only previewed by the panel, so
            // changecolor and later scenes can read the choice.
            PlayerPrefs.SetInt("Color", value);
        
    }

    public void closeshiyong()
    {
        UIData._Instance.hideAdBN();
        
        shiyongpanel.SetActive(false);
        car.SetActive(true);
        robot.SetActive(true);


    }
    public void closeshiyongsure()
    {
        UIData._Instance.hideAdBN();
      
        shiyongsurepanel.SetActive(false);
        car.SetActive(true);
        robot.SetActive(true);
    }
    public void view()
    {
        UIData._Instance.viewstate = 1;

        UIData._Instance.ShowAdXX();
    }

    public void changecolor()
    {
        UIData._Instance.hideAdBN();
        
        shiyongpanel.SetActive(false);

       
        shiyongsurepanel.SetActive(true);

        UIData._Instance.ShowAd("main");

        // Reads back the value saved by changeTexture; PlayerPrefs returns 0 if nothing was saved.
        int value = PlayerPrefs.GetInt("Color");
        if (value == 1)
        {
            meshes = this.gameObject.GetComponentsInChildren<MeshRenderer>();
           
            if (this.gameObject.transform.root.name == "Robot")
            {
                for (int i = 0; i < 80; i++)
                {
                    this.gameObject.GetComponent<SkinnedMeshRenderer>().materials[i].mainTexture = textures[1];


                }
            }
        }
        else if (value == 2)
        {
            meshes = this.gameObject.GetComponentsInChildren<MeshRenderer>();
            
            if (this.gameObject.transform.root.name == "Robot")
            {
                for (int i = 0; i < 80; i++)
                {
                    this.gameObject.GetComponent<SkinnedMeshRenderer>().materials[i].mainTexture = textures[2];


                }
            }
        }
        else if (value == 3)
        {
            meshes = this.gameObject.GetComponentsInChildren<MeshRenderer>();
            if (this.gameObject.transform.root.name == "Robot")
            {
                for (int i = 0; i < 80; i++)
                {
                    this.gameObject.GetComponent<SkinnedMeshRenderer>().materials[i].mainTexture = textures[3];


                }
            }
        }
        // In the branches above, the same index drives both the skinned loop and this loop; for
        // example, value 2 puts textures[2] on the 80 skinned slots and on every child
        // MeshRenderer.
        foreach (MeshRenderer m in meshes)
        {
            m.material.mainTexture = textures[value];
            
        }
        PlayerPrefs.SetInt("Color", value);



    }

    public void OnNext()
    {
        UIData._Instance.ShowAd("main");
        SceneManager.LoadScene("LevelSelections");
    }

    public void onBack()
    {
        SceneManager.LoadScene("MainMenu");
    }
}
