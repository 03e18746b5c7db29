using UnityEngine;

namespace MoreMountains.Tools
{
	/// <summary>
	/// One T for the whole game: the one in the scene, else a new one.
	/// </summary>
	public class PersistentSingleton<T> : MonoBehaviour where T : Component, new()
	{
		/// the T in the scene; a new GameObject with T added when there is none
		public static T Instance
		{
			get { return FindObjectOfType<T>() ?? new GameObject().AddComponent<T>(); }
		}
	}
}
