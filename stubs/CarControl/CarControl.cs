// Stand-in for the vehicle physics package's car: it keeps its inputs and drives nothing; the
// host moves the car.
using UnityEngine;

public class CarControl : MonoBehaviour
{
    public float brakeInput, handbrakeInput;
}
