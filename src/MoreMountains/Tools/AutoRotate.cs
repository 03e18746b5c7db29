using UnityEngine;

namespace MoreMountains.Tools
{
	/// <summary>
	/// Rotates a transform by some speed on each axis, after an optional delay
	/// </summary>
	public class AutoRotate : MonoBehaviour 
	{
		/// <summary>
		/// Seconds to wait before rotating starts. It counts down to zero or below and is never
		/// reset.
		/// </summary>
		public float delay;
		/// the space in which the rotation will be performed
		public Space RotationSpace = Space.Self;
		/// the speed (in degrees per second) at which the transform will rotate for each axis
		public Vector3 RotationSpeed = new Vector3(100f, 0, 0);

		/// <summary>
		/// Rotates the owner in fixedupdate
		/// </summary>
		protected virtual void FixedUpdate()
		{
			if (delay > 0)
			{
				delay -= Time.deltaTime;
				return;
			}
			// Degrees per second times the frame delta, so a speed of 100 turns 2 degrees over a
			// 0.02 second step.
			transform.Rotate(RotationSpeed * Time.deltaTime, RotationSpace);	
		}
	}
}
