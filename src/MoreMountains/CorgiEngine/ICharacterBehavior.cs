namespace MoreMountains.CorgiEngine
{
	/// <summary>
	/// What a character shows to effects that change its state.
	/// </summary>
	public interface ICharacterBehavior
	{
		CharacterBehaviorState BehaviorState { get; }
	}
}
