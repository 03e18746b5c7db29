using MoreMountains.Tools;

namespace MoreMountains.CorgiEngine
{
	/// <summary>
	/// Holds the game's shared state; reached through PersistentSingleton&lt;GameManager&gt;.Instance.
	/// </summary>
	public class GameManager : PersistentSingleton<GameManager>
	{
		/// the player's character, set by the scene
		public CharacterBehavior Player;
	}
}
