// Stand-in for the ProCamera2D camera plug-in: only the members the scripts use.
using UnityEngine;

namespace Com.LuisPedroFonseca.ProCamera2D {
    public class ProCamera2D : MonoBehaviour {
        public bool FollowHorizontal = true;
        public Vector2 OverallOffset;
    }

    public class ProCamera2DNumericBoundaries : MonoBehaviour { }

    public class ProCamera2DSpeedBasedZoom : MonoBehaviour { }
}
