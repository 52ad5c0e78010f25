/*
 * Moves the player's car each physics step. Start derives top speed, brake power, acceleration and
 * the nitro tank from the current car's levels. FixedUpdate burns nitro while GameMgr.useFull is
 * set and fuel is left, changes speed from throttle and brake within a cap, works out the gear and
 * revs from the speed, and moves the car forward in z while steering in x between the outermost
 * lanes. It stops once the race is over, and a hit on an AI or police car ends it.
 */
using UnityEngine;

/// <summary>
/// The player's car: speed, gears and steering from InputSystem, its top speed, brake, nitro tank
/// and acceleration from the current car's levels.
/// </summary>
public class LineCarControl : MonoBehaviour
{
    public const int Gears = 5;
    public bool wheelControl;
    public float CurrentSpeed;
    public float Revs;
    public int gear;
    // Nitro left, 0..10.
    public float full;
    public float steerSpeed = 8;
    public LineCarAudio lineCarAudio;
    public Transform[] cameraMounts;
    public GameObject mirror;
    private float topSpeed;
    private float brakePower;
    private float accel;

    void Start()
    {
        Car car = CarManager.Instance.currentCar;
        // At level 2 for every stat: top speed 200, brake 70, acceleration 20, nitro 8.
        topSpeed = 160 + car.SpeedLevel * 20;
        brakePower = 40 + car.BrakeLevel * 15;
        accel = 12 + car.AccLevel * 4;
        full = 4 + car.FuelLevel * 2;
    }

    public static float ULerp(float from, float to, float value)
    {
        // Not clamped, so value outside 0..1 extrapolates: ULerp(0, 10, 1.5) is 15.
        return (1.0f - value) * from + value * to;
    }

    void FixedUpdate()
    {
        if (GameMgr.Instance.over)
            return;
        InputSystem input = InputSystem.inputSystem;
        bool nitro = GameMgr.Instance.useFull && full > 0;
        if (nitro)
            full -= Time.deltaTime;
        // Without throttle or nitro the car loses 2 km/h per second. Braking is subtracted on top,
        // even while accelerating.
        float a = nitro ? accel * 2 : input.accel ? accel : -2;
        // Nitro raises the cap by 30%. When nitro ends, a speed above topSpeed is clamped back to
        // it in a single step.
        CurrentSpeed = Mathf.Clamp(CurrentSpeed + (a - (input.brake ? brakePower : 0)) * Time.deltaTime, 0, nitro ? topSpeed * 1.3f : topSpeed);

        float span = topSpeed / Gears;
        // With topSpeed 200 each gear spans 40: at 130 km/h the gear is 3, and at 200 the computed
        // 5 is capped to 4.
        int g = Mathf.Min((int)(CurrentSpeed / span), Gears - 1);
        if (g != gear)
        {
            gear = g;
            StartCoroutine(lineCarAudio.Chanage());
        }
        // At 130 km/h in gear 3, Revs is 130 / 40 - 3 = 0.25.
        Revs = Mathf.Clamp01(CurrentSpeed / span - gear);

        // Button steering gives -1, 0 or 1; otherwise the device's tilt on x steers.
        float steer = wheelControl ? (input.right ? 1 : 0) - (input.left ? 1 : 0) : Input.acceleration.x;
        float[] roadWay = RoadSetting.Instance.roadWay;
        Vector3 pos = transform.position + Vector3.forward * CurrentSpeed / 3.6f * Time.deltaTime;
        // The first and last entries of roadWay are the limits, so the array must run from left to
        // right.
        pos.x = Mathf.Clamp(pos.x + steer * steerSpeed * Time.deltaTime, roadWay[0], roadWay[roadWay.Length - 1]);
        transform.position = pos;
    }

    void OnCollisionEnter(Collision col)
    {
        if (col.gameObject.tag == "AI" || col.gameObject.tag == "Police")
        {
            GameMgr.Instance.GameOver();
        }
    }
}
