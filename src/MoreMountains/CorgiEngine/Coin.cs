using UnityEngine;

namespace MoreMountains.CorgiEngine
{
	/// <summary>
	/// A coin that, once told to, follows an object, moving toward it each frame.
	/// </summary>
	public class Coin : MonoBehaviour
	{
		/// true once the coin follows an object
		public bool isFollowPlayer;
		/// the share of the remaining distance covered per second
		public float speed = 2;
		GameObject target;

		/// <summary>
		/// Makes the coin follow the given object from now on.
		/// </summary>
		public void FollowPlayer(GameObject player)
		{
			target = player;
			isFollowPlayer = true;
		}

		void Update()
		{
			if (isFollowPlayer)
			{
				transform.position = transform.position
					+ (target.transform.position - transform.position) * Mathf.Min(1, speed * Time.deltaTime);
			}
		}
	}
}
