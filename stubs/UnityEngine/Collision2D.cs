// Stand-in for Unity's Collision2D, written for this project; not Unity's code.
namespace UnityEngine
{
    public class Collision2D
    {
        /// <summary>The other side's collider.</summary>
        public Collider2D collider { get; }
        /// <summary>The other side: its body's object where it has one, else its collider's.</summary>
        public GameObject gameObject => rigidbody != null ? rigidbody.gameObject : collider.gameObject;
        public Transform transform => gameObject.transform;
        public Rigidbody2D rigidbody => collider.attachedRigidbody;

        internal Collision2D(Collider2D collider) { this.collider = collider; }
    }
}
