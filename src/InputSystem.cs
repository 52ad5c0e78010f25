using UnityEngine;

/// <summary>
/// The player's controls in the play scene.
/// </summary>
public class InputSystem : MonoBehaviour
{
    public static InputSystem inputSystem;
    public bool left;
    public bool right;
    public bool brake;
    public bool accel;
    // The control groups: 0 tilt, 1 buttons, 2 wheel.
    public GameObject[] controllers;

    void Awake()
    {
        inputSystem = this;
    }

    public void Brake(bool b)
    {
        brake = b;
    }

    public void Accel(bool b)
    {
        accel = b;
    }

    public void SwitchController(int ty)
    {
        for (int i = 0; i < controllers.Length; i++)
        {
            controllers[i].SetActive(i == ty);
        }
    }
}
