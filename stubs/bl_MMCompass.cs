// Stand-in for the compass of the same minimap asset: it keeps the transform it points from.
using UnityEngine;

public class bl_MMCompass : MonoBehaviour
{
    public Transform Target;
}
