using UnityEngine;
using MoreMountains.Tools;

namespace MoreMountains.CorgiEngine
{	
	/// <summary>
	/// Holds per-zone controller and behavior parameters; it has no logic of its own.
	/// </summary>
	public class CorgiControllerPhysicsVolume2D : MonoBehaviour 
	{
		/// the controller parameters associated to the zone
		public CorgiControllerParameters ControllerParameters;	
		/// the behavior parameters associated to the zone
		public CharacterBehaviorParameters BehaviorParameters;
	}
}
