// Stand-in for the Utility namespace of Unity's Standard Assets, written for this project; not their
// code. PlayerWalking.cs names it in a using directive and uses nothing from it.
namespace UnityStandardAssets.Utility { }
