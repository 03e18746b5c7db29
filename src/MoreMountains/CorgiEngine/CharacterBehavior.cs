using UnityEngine;

namespace MoreMountains.CorgiEngine
{
	/// <summary>
	/// The player character: its health, its parameters and its state.
	/// </summary>
	public class CharacterBehavior : MonoBehaviour, ICharacterBehavior
	{
		/// while true, the character's own updates are off (set while it is moved by hand)
		public bool DisableUpdate;
		/// the current health
		public int Health;
		/// the parameters the character starts with
		public CharacterBehaviorParameters DefaultBehaviorParameters = new CharacterBehaviorParameters();
		/// the character's current state
		public CharacterBehaviorState BehaviorState { get; } = new CharacterBehaviorState();
	}
}
