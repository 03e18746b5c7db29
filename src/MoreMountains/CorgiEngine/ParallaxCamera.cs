/*
 * Carries only a flag, shown with an inspector note, telling whether camera movement should shift
 * parallax elements.
 */
using UnityEngine;
using MoreMountains.Tools;
using Com.LuisPedroFonseca.ProCamera2D;

namespace MoreMountains.CorgiEngine
{
	public class ParallaxCamera : MonoBehaviour 
	{
		[Information("If you set MoveParallax to true, the camera movement will cause parallax elements to move accordingly.",
            MoreMountains.Tools.InformationAttribute.InformationType.Info,false)]
		public bool MoveParallax = true;
	}
}
