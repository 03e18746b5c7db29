/*
 * Marks a checkpoint that becomes the shared controller's current one once the player passes it to
 * the right, deactivating the previously current checkpoint, and can later teleport the player and
 * camera back to itself.
 */
using MoreMountains.CorgiEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class ItemCheckpoint : MonoBehaviour {
    CharacterBehavior player;
    Contra.CheckpointController controller;
    // Use this for initialization
    void Start() {
        controller = FindObjectOfType<Contra.CheckpointController>();
    }

    // Update is called once per frame
    void Update() {
        if (player == null) {
            player = FindObjectOfType<CharacterBehavior>();
        } else {            
            if (player.transform.position.x > this.transform.position.x) {
                
                // Equals(this) keeps a checkpoint from disabling itself when it is re-selected
                // every frame while the player stays past it.
                if (controller.currentCheckpoint != null && !controller.currentCheckpoint.Equals(this)) {
                    controller.currentCheckpoint.gameObject.SetActive(false);
                }
                controller.currentCheckpoint = this;
            }
        }
    }

    public void RespawnPlayer() {
        StartCoroutine(IERespawnPlayer());
    }

    IEnumerator IERespawnPlayer() {
        player.DisableUpdate = true;
        var cam2d = FindObjectOfType<Com.LuisPedroFonseca.ProCamera2D.ProCamera2D>();
        Debug.Log(cam2d.OverallOffset);
        Vector3 camPos = this.transform.position;
        camPos.z = cam2d.transform.position.z;
        cam2d.transform.position = camPos;
        player.transform.position = this.transform.position;
        // Player updates stay disabled until the end of the current frame, then resume.
        yield return new WaitForEndOfFrame();
        player.DisableUpdate = false;
    }
}
