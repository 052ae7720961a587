// Stand-in for the Unity engine's 2D physics: a body that moves by its velocity and a box collider.
namespace UnityEngine
{
    public enum ForceMode2D { Force, Impulse }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;

        // The body's mass is 1, so an impulse adds itself to the velocity.
        public void AddForce (Vector2 force, ForceMode2D mode)
        {
            if (mode == ForceMode2D.Impulse) velocity += force;
        }
    }

    // A box of the given size around the object's position, scaled with it.
    public class Collider2D : Behaviour
    {
        public Vector2 size = new Vector2 (1, 1);

        public Bounds bounds {
            get {
                Vector3 p = transform.position, s = transform.localScale;
                var half = new Vector3 (size.x * s.x / 2, size.y * s.y / 2, 0);
                return new Bounds { min = p - half, max = p + half };
            }
        }
    }
}
