// Stand-in for Unity's Transform, written for this project; not Unity's code.
// A child's world position is its parent's plus its local position scaled by the parent's scale;
// rotation is kept, not applied.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        internal Transform parentValue;
        internal List<Transform> children = new List<Transform>();

        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;
        public Quaternion rotation = Quaternion.identity;

        public Vector3 lossyScale
        {
            get
            {
                Vector3 s = localScale;
                for (Transform p = parentValue; p != null; p = p.parentValue) s = Vector3.Scale(s, p.localScale);
                return s;
            }
        }

        public Vector3 position
        {
            get => parentValue == null ? localPosition : parentValue.position + Vector3.Scale(localPosition, parentValue.lossyScale);
            set => localPosition = parentValue == null ? value : Divide(value - parentValue.position, parentValue.lossyScale);
        }

        public Transform parent
        {
            get => parentValue;
            set => SetParent(value);
        }

        public void SetParent(Transform value)
        {
            // Only the world position is kept; Unity's SetParent also changes localScale and
            // rotation so that world scale and rotation stay the same.
            Vector3 world = position;
            parentValue?.children.Remove(this);
            parentValue = value;
            value?.children.Add(this);
            position = world;
            Engine.Activate(gameObject);
        }

        public Transform root => parentValue == null ? this : parentValue.root;

        internal override Component CopyState()
        {
            var copy = (Transform)MemberwiseClone();
            copy.children = new List<Transform>();
            return copy;
        }

        static Vector3 Divide(Vector3 a, Vector3 b) =>
            new Vector3(b.x == 0 ? 0 : a.x / b.x, b.y == 0 ? 0 : a.y / b.y, b.z == 0 ? 0 : a.z / b.z);
    }
}
