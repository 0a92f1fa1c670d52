// Stand-in for Unity's Rigidbody2D, written for this project; not Unity's code. Mass 1; Physics2D moves it.
namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float gravityScale = 1f;
        public bool simulated = true;
        public bool isKinematic;
        public CollisionDetectionMode2D collisionDetectionMode;
        public RigidbodyConstraints2D constraints;

        public void AddForce(Vector2 force) => velocity += force * Engine.FrameSeconds;

        internal bool Dynamic => simulated && !isKinematic;
    }

    public enum CollisionDetectionMode2D { Discrete, Continuous }

    [System.Flags]
    public enum RigidbodyConstraints2D { None = 0, FreezePositionX = 1, FreezePositionY = 2, FreezeRotation = 4 }
}
