/*
 * Each frame, keeps this collider centred on the left edge of the main camera's view and turns
 * ProCamera2D horizontal following off while LockScene is set, on otherwise.
 */
using UnityEngine;
using Com.LuisPedroFonseca.ProCamera2D;
using MoreMountains.CorgiEngine;

public class LeftboundController : MonoBehaviour
{
    private BoxCollider2D _box;
    private float camW;

    public bool LockScene;

    ProCamera2D cam2D;
    ProCamera2DNumericBoundaries camBound;
    ProCamera2DSpeedBasedZoom camZoom;
    LevelManager levelManager;

    // Start is called before the first frame update
    void Start()
    {
        _box = GetComponent<BoxCollider2D>();

        levelManager = FindObjectOfType<LevelManager>();
    }

    // Update is called once per frame
    void Update()
    {
        camW = Camera.main.orthographicSize * Screen.width / Screen.height;
        // camW is half the view width: orthographicSize 5 on 1920x1080 gives about 8.89; a box 1
        // unit wide gives x about -9.39, and the 0.5 shift puts its centre at -8.89.
        float x = -camW - _box.size.x / 2;
        transform.position = new Vector3(x + 0.5f, 0, 0) + Camera.main.transform.position;

        if (camBound == null)
        {
            camBound = FindObjectOfType<ProCamera2DNumericBoundaries>();
        }

        if (cam2D == null)
        {
            cam2D = FindObjectOfType<ProCamera2D>();
        }

        // Set every frame, so toggling LockScene at runtime applies on the next Update.
        if (LockScene)
        {
            cam2D.FollowHorizontal = false;
        }
        else
        {
            cam2D.FollowHorizontal = true;
        }
    }
}
