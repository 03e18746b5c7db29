namespace MoreMountains.CorgiEngine
{
	/// <summary>
	/// Serializable so these values show and save in the Inspector.
	/// </summary>
	[System.Serializable]
	public class CharacterBehaviorParameters
	{
		/// the health the character can have at most
		public int MaxHealth;
	}
}
