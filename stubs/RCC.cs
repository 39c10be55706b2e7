// Stand-ins for the car-controller asset's mobile buttons and dashboard button, which can't be had
// here: the chosen controller is kept for the screen to show.
using UnityEngine;

public class RCC_MobileButtons : MonoBehaviour
{
    /// <summary>
    /// 0 arrows, 1 tilt, 2 steering wheel.
    /// </summary>
    public int controller;

    public void ChangeController(int index)
    {
        controller = index;
    }
}

public class RCC_UIDashboardButton : MonoBehaviour
{
    public static bool startorkilleng;
}
