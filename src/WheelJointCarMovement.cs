/*
 * Turns a drive value into wheel motor speed and body torque for a car on WheelJoint2D joints.
 * initialize copies limits and rates from the car settings, and setDir and settorqueDir are fed
 * from outside. While isCancontrol is set, FixedUpdate adds torque, moves the shared motor speed
 * by the drive plus a slope term, decays it when there is no drive, applies Space braking and
 * writes the motor back to every joint.
 */
using UnityEngine;

public class WheelJointCarMovement : MonoBehaviour
{
    [HideInInspector]
    public WheelJoint2D[] wheelJoints;
    public Transform centerOfMass;
    /// <summary>
    /// One motor struct shared by all wheel joints; as a value type, its changes reach the joints
    /// only when setMotorBack assigns it again.
    /// </summary>
    private JointMotor2D motorBack;
    [SerializeField]
    private float dir;
    private float torqueDir;
    private float maxFwdSpeed;
    private float maxBwdSpeed;
    [SerializeField]
    private float accelerationRate;
    private float decelerationRate;
    private float brakeSpeed;
    private float slope;
    private float gravity = 9.81f;
    public Rigidbody2D[] TWheels;
    private Rigidbody2D _myrigi;
    public bool isCancontrol;

    public float GetDir()
    {
        return dir;
    }

    public void setDir(float val)
    {
        dir = val;
    }


    public float GettorqueDir()
    {
        return torqueDir;
    }

    public void settorqueDir(float val)
    {
        torqueDir = val;
    }

    public void setAccelerationRate(float v)
    {
        accelerationRate = v;
    }

    public float getAccelerationRate()
    {
        return accelerationRate;
    }

    private void Awake()
    {
        isCancontrol = false;
        _myrigi = GetComponent<Rigidbody2D>();
    }

    private void Start()
    {
        _myrigi.centerOfMass = centerOfMass.transform.localPosition;
        #region wheelSpin
        wheelJoints = gameObject.GetComponents<WheelJoint2D>();
        setMotorBack();
        #endregion
    }

    public void initialize(CarsInfoObjectsAble cars)
    {
        maxFwdSpeed = cars.MaxFwdSpeed;
        maxBwdSpeed = cars.MaxBwdSpeed;
        accelerationRate = cars.AccelerationRate;
        decelerationRate = cars.DecelerationRate;
        brakeSpeed = cars.Brakespeed;
        motorBack.maxMotorTorque = cars.MaxMotorForce;
        motorBack.motorSpeed = cars.mortoSpeed;
        setMotorBack();
    }


    private void setMotorBack()
    {
        foreach (WheelJoint2D joint in wheelJoints)
        {
            if (joint != null)
            {
                joint.motor = motorBack;
            }
        }
    }

    private void FixedUpdate()
    {
        if (isCancontrol == true)
        {
            if (torqueDir != 0)
            {
                _myrigi.AddTorque(9.424778f * torqueDir, ForceMode2D.Force);
            }
            else
            {
                _myrigi.AddTorque(0);
            }
            slope = this.transform.localEulerAngles.z;
            // This maps the angle to the range [-180, 180), so a nose-down tilt gives a negative
            // slope and a negative sine.
            if (slope >= 180)
            {
                slope = slope - 360;
            }
            if (dir != 0)
            {
                // Drive is subtracted, so a positive dir pushes the speed down towards
                // maxFwdSpeed, the clamp's lower bound; Time.deltaTime inside FixedUpdate gives
                // the fixed step. Example: dir 1, rate 1000, a 0.02 s step and flat ground lower
                // the speed by 20; on a 30 degree slope the gravity term 9.81 * 0.5 * 80 = 392.4
                // reduces this to (1000 - 392.4) * 0.02 = 12.152.
                motorBack.motorSpeed = Mathf.Clamp(motorBack.motorSpeed - (dir * accelerationRate - gravity * Mathf.Sin((slope * Mathf.PI) / 180) * 80) * Time.deltaTime, maxFwdSpeed, maxBwdSpeed);
            }
            // With no drive, a negative speed, or a stop on a negative slope, decays towards zero
            // and is capped at 0; the mirror branch handles positive speeds, so coasting never
            // flips the sign.
            if ((dir == 0 && motorBack.motorSpeed < 0) || (dir == 0 && motorBack.motorSpeed == 0 && slope < 0))
            {
                motorBack.motorSpeed = Mathf.Clamp(motorBack.motorSpeed - (decelerationRate - gravity * Mathf.Sin((slope * Mathf.PI) / 180) * 80) * Time.deltaTime, maxFwdSpeed, 0);
            }
            else if ((dir == 0 && motorBack.motorSpeed > 0) || (dir == 0 && motorBack.motorSpeed == 0 && slope > 0))
            {
                motorBack.motorSpeed = Mathf.Clamp(motorBack.motorSpeed - ((-decelerationRate) - gravity * Mathf.Sin((slope * Mathf.PI) / 180) * 80) * Time.deltaTime, 0, maxBwdSpeed);
            }

            // Holding Space pulls the speed towards zero by brakeSpeed per second from either
            // side, stopping at zero.
            if (Input.GetKey(KeyCode.Space) && motorBack.motorSpeed > 0)
            {
                motorBack.motorSpeed = Mathf.Clamp(motorBack.motorSpeed - brakeSpeed * Time.deltaTime, 0, maxBwdSpeed);
            }
            else if (Input.GetKey(KeyCode.Space) && motorBack.motorSpeed < 0)
            {
                motorBack.motorSpeed = Mathf.Clamp(motorBack.motorSpeed + brakeSpeed * Time.deltaTime, maxFwdSpeed, 0);
            }

            // Writing the struct back every step is what makes the speed changes above reach the
            // wheels.
            setMotorBack();
        }
    }
}
