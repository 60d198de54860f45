// Stand-in for RCC_CarControllerV3, a car physics asset: an empty component on the car.
using UnityEngine;

public class RCC_CarControllerV3 : MonoBehaviour
{
}
