// Stand-in for UnityEngine.Joint2D, AnchoredJoint2D, HingeJoint2D, WheelJoint2D, JointMotor2D, Effector2D,
// PointEffector2D, Rigidbody, Collision, ContactPoint and RaycastHit: settings and data only, no solver. Rigidbody
// (3D) moves its transform at once. Stand-in API: the setters of Collision and ContactPoint (the host fills them).
namespace UnityEngine
{
    [RequireComponent(typeof(Rigidbody2D))]
    public class Joint2D : Behaviour
    {
        Rigidbody2D m_ConnectedBody;
        float m_BreakForce = float.PositiveInfinity;
        float m_BreakTorque = float.PositiveInfinity;

        public Rigidbody2D connectedBody
        {
            get { return m_ConnectedBody; }
            set { m_ConnectedBody = value; }
        }

        public float breakForce
        {
            get { return m_BreakForce; }
            set { m_BreakForce = value; }
        }

        public float breakTorque
        {
            get { return m_BreakTorque; }
            set { m_BreakTorque = value; }
        }
    }

    public class AnchoredJoint2D : Joint2D
    {
        bool m_AutoConfigureConnectedAnchor = true;
        Vector2 m_Anchor;
        Vector2 m_ConnectedAnchor;

        public bool autoConfigureConnectedAnchor
        {
            get { return m_AutoConfigureConnectedAnchor; }
            set { m_AutoConfigureConnectedAnchor = value; }
        }

        public Vector2 anchor
        {
            get { return m_Anchor; }
            set { m_Anchor = value; }
        }

        public Vector2 connectedAnchor
        {
            get { return m_ConnectedAnchor; }
            set { m_ConnectedAnchor = value; }
        }
    }

    /// <summary>
    /// Empty here; Unity's HingeJoint2D also has motor, useMotor, limits and useLimits.
    /// </summary>
    public sealed class HingeJoint2D : AnchoredJoint2D
    {
    }

    public struct JointMotor2D
    {
        float m_MotorSpeed;
        float m_MaximumMotorTorque;

        public float motorSpeed
        {
            get { return m_MotorSpeed; }
            set { m_MotorSpeed = value; }
        }

        public float maxMotorTorque
        {
            get { return m_MaximumMotorTorque; }
            set { m_MaximumMotorTorque = value; }
        }
    }

    public sealed class WheelJoint2D : AnchoredJoint2D
    {
        JointMotor2D m_Motor;
        bool m_UseMotor;

        public JointMotor2D motor
        {
            get { return m_Motor; }
            set { m_Motor = value; }
        }

        public bool useMotor
        {
            get { return m_UseMotor; }
            set { m_UseMotor = value; }
        }
    }

    /// <summary>
    /// Empty here; Unity's Effector2D has useColliderMask and colliderMask.
    /// </summary>
    public class Effector2D : Behaviour
    {
    }

    public class PointEffector2D : Effector2D
    {
        float m_ForceMagnitude;

        public float forceMagnitude
        {
            get { return m_ForceMagnitude; }
            set { m_ForceMagnitude = value; }
        }
    }

    /// <summary>
    /// Only position and MovePosition here; Unity's Rigidbody also has velocity, mass, forces and
    /// more.
    /// </summary>
    public class Rigidbody : Component
    {
        public Vector3 position
        {
            get { return transform.position; }
            set { transform.position = value; }
        }

        public void MovePosition(Vector3 position)
        {
            transform.position = position;
        }
    }

    public struct ContactPoint
    {
        public Vector3 point { get; set; }
        public Vector3 normal { get; set; }
    }

    public class Collision
    {
        public ContactPoint[] contacts { get; set; } = new ContactPoint[0];
        public Vector3 impulse { get; set; }
        public Vector3 relativeVelocity { get; set; }
    }

    /// <summary>
    /// Empty here; Unity's RaycastHit carries point, normal, distance and the collider that was
    /// hit.
    /// </summary>
    public struct RaycastHit
    {
    }
}
