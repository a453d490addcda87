// Stand-in for Unity's 2D physics bodies and collision data: Rigidbody2D (+ RigidbodyType2D, RigidbodyConstraints2D,
// ForceMode2D, CollisionDetectionMode2D) integrated each fixed step (gravity -9.81 * gravityScale, forces added
// since the last step, velocity moves the transform). No collision detection and no joints, but a floor (the level's
// object on the Ground layer, its top at its y) stops a dynamic body, and a body under another body is one of its
// parts, carried by it as the joints of a ragdoll or a car hold them. Collider2D, BoxCollider2D, CircleCollider2D,
// PolygonCollider2D as data; Collision2D and ContactPoint2D as EngineHost.Collide builds them.
namespace UnityEngine
{
    public enum RigidbodyType2D
    {
        Dynamic = 0,
        Kinematic = 1,
        Static = 2
    }

    public enum RigidbodyConstraints2D
    {
        None = 0,
        FreezePositionX = 1,
        FreezePositionY = 2,
        FreezeRotation = 4,
        FreezeAll = 7
    }

    public enum ForceMode2D
    {
        Force = 0,
        Impulse = 1
    }

    public enum CollisionDetectionMode2D
    {
        Discrete = 0,
        Continuous = 1
    }

    public sealed class Rigidbody2D : Component
    {
        Vector2 m_Velocity;
        float m_AngularVelocity;
        Vector2 m_Force;
        float m_Torque;
        float m_Mass = 1f;
        RigidbodyType2D m_BodyType;

        public float gravityScale { get; set; } = 1f;
        public RigidbodyConstraints2D constraints { get; set; }
        public CollisionDetectionMode2D collisionDetectionMode { get; set; }
        public Vector2 centerOfMass { get; set; }
        public bool useAutoMass { get; set; }

        public RigidbodyType2D bodyType
        {
            get { return m_BodyType; }
            set
            {
                m_BodyType = value;
                if (value == RigidbodyType2D.Static)
                {
                    m_Velocity = Vector2.zero;
                    m_AngularVelocity = 0f;
                }
            }
        }

        public bool isKinematic
        {
            get { return m_BodyType == RigidbodyType2D.Kinematic; }
            set { bodyType = value ? RigidbodyType2D.Kinematic : RigidbodyType2D.Dynamic; }
        }

        public float mass
        {
            get { return m_Mass; }
            set { m_Mass = Mathf.Max(value, 0.0001f); }
        }

        public Vector2 velocity
        {
            get { return m_Velocity; }
            set { m_Velocity = m_BodyType == RigidbodyType2D.Static ? Vector2.zero : value; }
        }

        public float angularVelocity
        {
            get { return m_AngularVelocity; }
            set { m_AngularVelocity = m_BodyType == RigidbodyType2D.Static ? 0f : value; }
        }

        public void AddForce(Vector2 force)
        {
            AddForce(force, ForceMode2D.Force);
        }

        public void AddForce(Vector2 force, ForceMode2D mode)
        {
            if (m_BodyType != RigidbodyType2D.Dynamic)
            {
                return;
            }
            if (mode == ForceMode2D.Impulse)
            {
                m_Velocity += force * (1f / m_Mass);
            }
            else
            {
                m_Force += force;
            }
        }

        public void AddRelativeForce(Vector2 relativeForce)
        {
            AddForce(transform.rotation * relativeForce, ForceMode2D.Force);
        }

        public void AddTorque(float torque)
        {
            AddTorque(torque, ForceMode2D.Force);
        }

        // The body has no shape here: its rotational inertia is taken as its mass (a unit radius).
        public void AddTorque(float torque, ForceMode2D mode)
        {
            if (m_BodyType != RigidbodyType2D.Dynamic)
            {
                return;
            }
            if (mode == ForceMode2D.Impulse)
            {
                m_AngularVelocity += torque / m_Mass * Mathf.Rad2Deg;
            }
            else
            {
                m_Torque += torque;
            }
        }

        // A body under another body is one of its parts: it does not move on its own, and the forces on it push the
        // outermost body, which moves with the mass of all its parts.
        bool carried => transform.m_Parent != null &&
            transform.m_Parent.m_GameObject.GetComponentInParent<Rigidbody2D>() != null;

        internal void Simulate(float dt, GameObject ground)
        {
            if (m_BodyType == RigidbodyType2D.Static || carried)
            {
                return;
            }
            float mass = 0f, torque = 0f;
            Vector2 force = Vector2.zero;
            foreach (Rigidbody2D part in GetComponentsInChildren<Rigidbody2D>())
            {
                if (part.m_BodyType == RigidbodyType2D.Dynamic)
                {
                    mass += part.m_Mass;
                    force += part.m_Force;
                    torque += part.m_Torque;
                }
                part.m_Force = Vector2.zero;
                part.m_Torque = 0f;
            }
            if (m_BodyType == RigidbodyType2D.Dynamic)
            {
                m_Velocity += (new Vector2(0f, -9.81f) * gravityScale + force * (1f / mass)) * dt;
                m_AngularVelocity += torque / mass * Mathf.Rad2Deg * dt;
            }
            RigidbodyConstraints2D c = constraints;
            if ((c & RigidbodyConstraints2D.FreezePositionX) != 0)
            {
                m_Velocity.x = 0f;
            }
            if ((c & RigidbodyConstraints2D.FreezePositionY) != 0)
            {
                m_Velocity.y = 0f;
            }
            if ((c & RigidbodyConstraints2D.FreezeRotation) != 0)
            {
                m_AngularVelocity = 0f;
            }
            Transform t = transform;
            float top = ground != null ? ground.transform.position.y : float.NegativeInfinity;
            bool fromAbove = t.position.y > top + 1e-3f;
            if (m_Velocity.x != 0f || m_Velocity.y != 0f)
            {
                Vector3 p = t.position;
                t.position = new Vector3(p.x + m_Velocity.x * dt, p.y + m_Velocity.y * dt, p.z);
            }
            if (m_AngularVelocity != 0f)
            {
                t.rotation = Quaternion.AngleAxis(m_AngularVelocity * dt, Vector3.forward) * t.rotation;
            }
            if (m_BodyType == RigidbodyType2D.Dynamic && t.position.y < top)
            {
                Land(ground, top, fromAbove);
            }
        }

        // Below the floor's top a dynamic body is put on it and stops. One that came down from above lands: each of
        // its colliders at the top is reported as colliding with the Ground at the body's speed.
        void Land(GameObject ground, float top, bool fromAbove)
        {
            float speed = m_Velocity.magnitude;
            Vector3 p = transform.position;
            transform.position = new Vector3(p.x, top, p.z);
            m_Velocity = Vector2.zero;
            m_AngularVelocity = 0f;
            if (!fromAbove)
            {
                return;
            }
            foreach (Collider2D c in GetComponentsInChildren<Collider2D>())
            {
                if (c.enabled && !c.isTrigger && c.transform.position.y <= top + 1e-3f)
                {
                    EngineHost.Collide(c.m_GameObject, ground, speed);
                }
            }
        }
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger { get; set; }

        public Rigidbody2D attachedRigidbody
        {
            get
            {
                for (Transform t = transform; t != null; t = t.m_Parent)
                {
                    Rigidbody2D rb = t.m_GameObject.GetComponent<Rigidbody2D>();
                    if (rb != null)
                    {
                        return rb;
                    }
                }
                return null;
            }
        }
    }

    public sealed class BoxCollider2D : Collider2D
    {
    }

    public sealed class CircleCollider2D : Collider2D
    {
        public float radius { get; set; } = 0.5f;
    }

    public sealed class PolygonCollider2D : Collider2D
    {
    }

    public struct ContactPoint2D
    {
        internal Vector2 m_Point;
        internal Vector2 m_Normal;

        public Vector2 point => m_Point;
        public Vector2 normal => m_Normal;
    }

    // What `self` is told about hitting `other`: the other's collider and body, `relativeVelocity` of the given
    // magnitude (self towards other), one contact at the midpoint with the normal from other towards self.
    public class Collision2D
    {
        readonly GameObject m_Other;

        internal Collision2D(GameObject self, GameObject other, float speed)
        {
            m_Other = other;
            collider = other.GetComponent<Collider2D>();
            rigidbody = collider != null ? collider.attachedRigidbody : other.GetComponentInParent<Rigidbody2D>();
            Vector2 sp = self.transform.position, op = other.transform.position;
            Vector2 n = (sp - op).normalized;
            if (n == Vector2.zero)
            {
                n = Vector2.up;
            }
            relativeVelocity = -n * speed;
            contacts = new[] { new ContactPoint2D { m_Point = (sp + op) * 0.5f, m_Normal = n } };
        }

        public Collider2D collider { get; }
        public Rigidbody2D rigidbody { get; }
        public Vector2 relativeVelocity { get; }
        public ContactPoint2D[] contacts { get; }
        public GameObject gameObject => rigidbody != null ? rigidbody.gameObject : m_Other;
        public Transform transform => gameObject.transform;
    }
}
