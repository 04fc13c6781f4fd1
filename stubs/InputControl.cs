// Stand-in for the input of a bought first-person weapons asset: it keeps the request for the next weapon.
using UnityEngine;

public class InputControl : MonoBehaviour
{
    public bool selectNextPress;
}
