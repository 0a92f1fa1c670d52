// Stand-in for Unity's Behaviour, written for this project; not Unity's code.
namespace UnityEngine
{
    public class Behaviour : Component
    {
        internal bool enabledValue = true;

        public bool enabled
        {
            get => enabledValue;
            set
            {
                if (enabledValue == value) return;
                enabledValue = value;
                if (this is MonoBehaviour m && gameObject != null && gameObject.activeInHierarchy && m.awoken)
                    m.Call(value ? "OnEnable" : "OnDisable");
            }
        }
    }
}
