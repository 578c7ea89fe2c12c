// Stand-in for the EVP vehicle physics package (not its code): a plain car model with the members
// that the game's scripts call. Throttle and brakes change the speed over time, steering turns the
// car, and a collision adds the impact speed to its damage.
using System;
using UnityEngine;

namespace EVP
{
    public class VehicleController : MonoBehaviour
    {
        const float acceleration = 6, braking = 12, topSpeed = 40, topReverse = 10, wheelbase = 2.5f;

        /// <summary>Metres a second, negative in reverse.</summary>
        public float speed { get; private set; }
        public float throttleInput, brakeInput, handbrakeInput, steerInput;
        public float damage;

        /// <summary>The front wheels' angle in degrees.</summary>
        public float steerAngle => steerInput * 35;

        void FixedUpdate()
        {
            float dt = Time.deltaTime;
            speed = Mathf.Clamp(speed + throttleInput * acceleration * dt, -topReverse, topSpeed);
            float brake = Mathf.Clamp(brakeInput + handbrakeInput, 0, 1) * braking * dt;
            speed = speed > 0 ? MathF.Max(0, speed - brake) : MathF.Min(0, speed + brake);
            transform.Rotate(Vector3.up * (speed * MathF.Tan(steerAngle * Mathf.Deg2Rad) / wheelbase * Mathf.Rad2Deg * dt));
            transform.position += transform.forward * (speed * dt);
        }

        void OnCollisionEnter(Collision collision)
        {
            damage += Math.Abs(speed);
            speed = 0;
        }

        public void Repair() => damage = 0;

        /// <summary>Stops the car and sets it upright where it is.</summary>
        public void ResetVehicle()
        {
            speed = 0;
            transform.eulerAngles = new Vector3(0, transform.eulerAngles.y, 0);
        }
    }

    /// <summary>Writes each call straight to the target's inputs; it has no Update of its own.</summary>
    public class VehicleStandardInput : MonoBehaviour
    {
        public VehicleController target;
        bool reverse;

        public void Throttle1() => Throttle(1);
        public void Throttle(float value) => target.throttleInput = reverse ? -value : value;
        public void OnToggleClick() => reverse = !reverse;
        public void BrakeDown(float value) => target.brakeInput = value;
        public void HandBrake(float value) => target.handbrakeInput = value;
        public void OnRightDown() => target.steerInput = 1;
        public void OnRightUp() => target.steerInput = 0;
        public void OnleftDown() => target.steerInput = -1;
        public void OnleftUp() => target.steerInput = 0;
    }

    public class VehicleCameraController : MonoBehaviour
    {
        public Transform target;
    }
}
