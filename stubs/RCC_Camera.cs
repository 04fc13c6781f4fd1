// Stand-in for the car camera of a bought vehicle asset: it keeps the car it follows.
using UnityEngine;

public class RCC_Camera : MonoBehaviour
{
    public Transform playerCar;
}
