// Stand-in for the minimap of a bought minimap asset: it keeps the object it follows.
using UnityEngine;

public class bl_MiniMap : MonoBehaviour
{
    public GameObject target;

    public void SetTarget(GameObject newTarget)
    {
        target = newTarget;
    }
}
