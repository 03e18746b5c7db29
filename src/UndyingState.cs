/*
 * Grants temporary invulnerability by setting UnDying on the character, cycles the sprite through
 * three colors while effectLength counts down, and at zero resets the color, clears UnDying and
 * removes this component.
 */
using MoreMountains.CorgiEngine;
using UnityEngine;

public class UndyingState : MonoBehaviour {
    float timeAnimation;
    int index;
    float timeDefault = .2f;
    public float effectLength = 15;
    Color[] color = { Color.magenta, Color.cyan, Color.white };

    // Use this for initialization
    void Start() {
        this.GetComponent<ICharacterBehavior>().BehaviorState.UnDying = true;
    }

    private void OnEnable() {
        timeDefault = 0.3f;
    }

    // Update is called once per frame
    void Update() {
        if (effectLength > 0) {
            effectLength -= Time.deltaTime;
            // In the last three seconds the color switch interval drops from 0.3 to 0.1, speeding
            // up the blink.
            if (effectLength < 3) {
                timeDefault = 0.1f;
            }
            if (timeAnimation > 0)
                timeAnimation -= Time.deltaTime;
            else {
                timeAnimation = timeDefault;
                // index wraps with modulo, cycling cyan, white, magenta, starting from cyan since
                // index starts at zero.
                index = (index + 1) % color.Length;
                this.GetComponent<SpriteRenderer>().color = color[index];
            }
        } else {
            this.GetComponent<SpriteRenderer>().color = Color.white;
            this.GetComponent<ICharacterBehavior>().BehaviorState.UnDying = false;
            GameObject.Destroy(this);
        }
    }
    private void OnDestroy() {
        this.GetComponent<SpriteRenderer>().color = Color.white;
    }
}
