/*
 * Applies the saved color choice to a robot or car part at start. It reads the Color value from
 * PlayerPrefs and uses it as an index into textures. Depending on this object's name, its parent's
 * name or its tag, that texture goes on its own renderer, its first child's renderer, the first 80
 * skinned materials, or every renderer beneath it.
 */
using UnityEngine;
using UnityEngine.UI;

public class RobotTextureChange : MonoBehaviour {

    public Texture[] textures;
    SkinnedMeshRenderer skinedMesh;
    MeshRenderer[] renderers;
    int value;
    // Use this for initialization
    void Start () {

        // PlayerPrefs returns 0 when no color was saved; textures needs an entry at whatever index
        // comes back.
        value = PlayerPrefs.GetInt("Color");

        if (this.gameObject.transform.name == "RobotCar")
        {
            this.gameObject.transform.GetChild(0).gameObject.GetComponent<MeshRenderer>().material.mainTexture = textures[value];
        }

        // Reads the parent's name, so this object must have a parent.
        if (transform.parent.name == "Robot1")
        {

                for (int i = 0; i < 80; i++)
                {
                this.gameObject.GetComponent<SkinnedMeshRenderer>().materials[i].mainTexture = textures[value];


                }
        }

        // The name and tag checks are separate ifs, so an object that matches several of them
        // receives each assignment in turn.
        if (this.gameObject.transform.tag == "RobotGun")
        {
            this.gameObject.GetComponent<MeshRenderer>().material.mainTexture = textures[value];
        }
        if (this.gameObject.transform.tag == "Missile")
        {
            this.gameObject.transform.GetChild(0).gameObject.GetComponent<MeshRenderer>().material.mainTexture = textures[value];
        }

        if (this.gameObject.transform.tag == "Gun1")
        {
            this.gameObject.transform.GetChild(0).gameObject.GetComponent<MeshRenderer>().material.mainTexture = textures[value];
        }
        if (this.gameObject.transform.tag == "Gun2")
        {
            this.gameObject.transform.GetChild(0).gameObject.GetComponent<MeshRenderer>().material.mainTexture = textures[value];
        }


        if (this.gameObject.transform.name == "Group001")
        {
            renderers = this.gameObject.GetComponentsInChildren<MeshRenderer>();
            foreach (MeshRenderer m in renderers)
            {
                
                m.material.mainTexture = textures[value];
            }
        }
        if (this.gameObject.transform.name == "Group001")
        {
            renderers = this.gameObject.GetComponentsInChildren<MeshRenderer>();
            foreach (MeshRenderer m in renderers)
            {
              

                m.material.mainTexture = textures[value];
            }

        }

    }
	
	
}
