// Stand-in for the light bar of a bought police car asset: it keeps whether the lights flash.
using UnityEngine;

public class PoliceLights : MonoBehaviour
{
    public bool activeLight;
}
