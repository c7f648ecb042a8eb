// Plain stand-in for Edy's vehicle physics package as this game changed it: no car is simulated.
// CarMain holds the inputs the car takes; CarControl the gear the car reports, which the start sets.
using UnityEngine;

public class CarMain : MonoBehaviour {
    public static int ileri;
    public static int elFreni;
}

public class CarControl : MonoBehaviour {
    public static int gearInput;
}

public class CameraControl : MonoBehaviour {
    public int views = 3;
    public int view;

    public void Next() { view = (view + 1) % views; }
}
