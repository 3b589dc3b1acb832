// Stand-in for the Realistic Car Controller asset: only the settings, camera fields and component
// types that the game's scripts use. No car is driven here.
using UnityEngine;

public class RCC_Settings
{
    static RCC_Settings instance;
    public static RCC_Settings Instance { get { return instance ?? (instance = new RCC_Settings()); } }

    public bool autoReset;
    public KeyCode enterExitVehicleKB = KeyCode.E;
}

public class RCC_Camera : MonoBehaviour
{
    public static RCC_Camera obj;
    public Transform playerCar;
    public float TPSHeight;
    public float TPSDistance;

    void Awake() { obj = this; }
}

public class RCC_CarControllerV3 : MonoBehaviour { }

public class RCC_EnterExitCar : MonoBehaviour { }
