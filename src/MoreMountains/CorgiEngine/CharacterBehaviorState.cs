namespace MoreMountains.CorgiEngine
{
	/// <summary>
	/// The character's current state.
	/// </summary>
	public class CharacterBehaviorState
	{
		/// while true, the character cannot die
		public bool UnDying;
	}
}
