/*
 * Pulls nearby coins toward the parent object for a limited time: while timeEffect is positive,
 * each frame scans all coins and makes those within lengthEffect horizontally follow, then
 * destroys itself.
 */
using MoreMountains.CorgiEngine;
using UnityEngine;

public class MagnetController : MonoBehaviour {
    public float timeEffect;
    public float lengthEffect;
    Vector3 distance;
    // Use this for initialization
    void Start() {

    }

    // Update is called once per frame
    void Update() {
        if (timeEffect > 0)
            GetAllCoin();
        if (timeEffect > 0)
            timeEffect -= Time.deltaTime;
        else {
            Destroy(this.gameObject);
        }

    }
    private void GetAllCoin() {
        Coin[] array = FindObjectsOfType(typeof(Coin)) as Coin[];
        for (int i = 0; i < array.Length; i++) {
            if (!array[i].isFollowPlayer) {
                distance = this.transform.position - array[i].transform.position;
                // Only horizontal distance counts; the vertical gap is ignored.
                if (Mathf.Abs(distance.x) < lengthEffect) {
                    array[i].FollowPlayer(this.transform.parent.gameObject);
                }
            }
        }
    }
}
