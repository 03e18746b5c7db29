using MoreMountains.CorgiEngine;
using UnityEngine;

namespace Contra {
    public class CheckpointController : MonoBehaviour {
        /// <summary>
        /// Checkpoint the player most recently passed; null until the first one is passed.
        /// </summary>
        public ItemCheckpoint currentCheckpoint;

        // Use this for initialization
        void Start() {

        }

        // Update is called once per frame
        void Update() {

        }
    }
}
