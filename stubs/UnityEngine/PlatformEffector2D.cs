// Stand-ins for Unity's PlatformEffector2D and PhysicsMaterial2D, written for this project; not Unity's code.
// The scripts only declare fields of these types; an enabled PlatformEffector2D makes the boxes on
// its object one-way platforms (see Physics2D).
namespace UnityEngine
{
    public class PlatformEffector2D : Behaviour { }

    public class PhysicsMaterial2D : Object { }
}
