// Stand-in for Unity's physics (namespace UnityEngine), without simulation: flight belongs to the
// engine and is not rebuilt. Rays are cast straight down, and each collider is taken as a level
// surface at its transform's height.
using System.Linq;

namespace UnityEngine
{
    public enum RigidbodyConstraints { None = 0, FreezeRotation = 112, FreezeAll = 126 }

    public class Rigidbody : Component
    {
        public RigidbodyConstraints constraints;
        public Vector3 velocity, angularVelocity;
        public void AddForce(Vector3 force) => velocity += force * Time.deltaTime;
        public void AddTorque(Vector3 torque) => angularVelocity += torque * Time.deltaTime;
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }
    public class BoxCollider : Collider { }
    public class MeshCollider : Collider { }
    public class CapsuleCollider : Collider { }

    public struct WheelHit
    {
        public Collider collider;
    }

    public class WheelCollider : Collider
    {
        public float radius = 0.5f;

        // A surface below the wheel within its radius.
        public bool GetGroundHit(out WheelHit hit)
        {
            Collider below = Physics.Below(transform.position);
            hit = new WheelHit { collider = below };
            return below != null && transform.position.y - below.transform.position.y <= radius;
        }
    }

    public struct RaycastHit
    {
        public Collider collider;
        public float distance;
    }

    public class Collision
    {
        public GameObject gameObject;
    }

    public static class Physics
    {
        // The nearest active collider below the origin.
        internal static Collider Below(Vector3 origin) => Engine.Active().SelectMany(g => g.components).OfType<Collider>()
            .Where(c => c.enabled && c.transform.position.y < origin.y).OrderByDescending(c => c.transform.position.y).FirstOrDefault();

        // Only rays straight down are cast, whatever the direction given.
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
        {
            Collider below = Below(origin);
            hitInfo = below == null ? default : new RaycastHit { collider = below, distance = origin.y - below.transform.position.y };
            return below != null;
        }
    }
}
