/*
 * Three modes: Bubbling, Shimmering, Marching.
 */
using UnityEngine;


namespace GGEZ
{
	public enum ZoomDemoMode
{
        Bubbling,
        Shimmering,
        Marching,
	}
}
