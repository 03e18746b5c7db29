namespace MoreMountains.CorgiEngine
{
	/// <summary>
	/// Serializable so it shows and saves in the Inspector; it holds no value yet.
	/// </summary>
	[System.Serializable]
	public class CorgiControllerParameters
	{
	}
}
