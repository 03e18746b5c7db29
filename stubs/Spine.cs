// Stand-in for the Spine runtime: a skeleton that keeps the colour it is given.
using UnityEngine;

namespace Spine.Unity {
    public class SkeletonRenderer : MonoBehaviour {
        public Skeleton skeleton = new Skeleton();
    }
}

namespace Spine {
    public class Skeleton {
        public Color color { get; private set; }

        public void SetColor(Color color) {
            this.color = color;
        }
    }
}
