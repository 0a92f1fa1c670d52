// Stand-in for the ButtonHandler of Unity's Standard Assets as this project uses it, written for
// this project; not their code. The on-screen button calls SetDownState on press and SetUpState on
// release; Up stays true until a script consumes the press, and is set true again on release.
using UnityEngine;

namespace UnityStandardAssets.CrossPlatformInput
{
    public class ButtonHandler : MonoBehaviour
    {
        public string Name;
        public bool Up = true;

        public void SetDownState() => CrossPlatformInputManager.SetButtonDown(Name);

        public void SetUpState()
        {
            CrossPlatformInputManager.SetButtonUp(Name);
            Up = true;
        }
    }
}
