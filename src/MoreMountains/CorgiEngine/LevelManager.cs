using UnityEngine;

namespace MoreMountains.CorgiEngine
{
	/// <summary>
	/// Marks the level; it has no logic of its own.
	/// </summary>
	public class LevelManager : MonoBehaviour
	{
	}
}
