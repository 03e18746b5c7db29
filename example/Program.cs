// The start: plays the engine's part for a small level and prints what each script did.
using static System.Console;
using System.Linq;
using System.Reflection;
using Com.LuisPedroFonseca.ProCamera2D;
using Contra;
using MoreMountains.CorgiEngine;
using MoreMountains.Tools;
using Spine.Unity;
using UnityEngine;

// Creates a GameObject at (x, 0, z) and adds T to it. The position is set before AddComponent, so
// T already sees it in OnEnable, which AddComponent sends at once.
static T Make<T>(float x, float z = 0) where T : Component, new() {
    var gameObject = new GameObject();
    gameObject.transform.position = new Vector3(x, 0, z);
    return gameObject.AddComponent<T>();
}
// Each frame lasts 0.1 s. The later labels, such as "1.2 s", are these frames counted from the
// first.
static void Frames(int count) {
    for (int i = 0; i < count; i++) Engine.RunFrame(0.1f);
}
// Any colour other than white or cyan prints as magenta, so a default colour would show as magenta
// too.
static string Name(Color c) => c == Color.white ? "white" : c == Color.cyan ? "cyan" : "magenta";

// The scene, with the fields the Inspector would set.
var camera = Make<Camera>(20, -10);
var cam2D = camera.gameObject.AddComponent<ProCamera2D>();
var player = Make<CharacterBehavior>(0);
var playerSprite = player.gameObject.AddComponent<SpriteRenderer>();
player.DefaultBehaviorParameters.MaxHealth = 5;
player.Health = 3;
PersistentSingleton<GameManager>.Instance.Player = player;
var checkpoints = Make<CheckpointController>(0);
Make<ItemCheckpoint>(5);
var second = Make<ItemCheckpoint>(10);
var bound = Make<BoxCollider2D>(0).gameObject.AddComponent<LeftboundController>();
var magnet = Make<MagnetController>(0);
// The parent setter keeps world position, so the magnet stays at x 0 and from here on moves with
// the player.
magnet.transform.parent = player.transform;
magnet.timeEffect = 1;
magnet.lengthEffect = 5;
var near = Make<Coin>(3);
var far = Make<Coin>(20);
var hearts = Enumerable.Range(0, 5).Select(i => new GameObject()).ToArray();
var healthBar = Make<HealthBar>(0);
// hearts is not public, so it is set by reflection. If the field were renamed, GetField would
// return null and this line would throw.
typeof(HealthBar).GetField("hearts", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(healthBar, hearts);
var rotator = Make<AutoRotate>(0);
rotator.delay = 0.5f;
var sprite = Make<SpriteRenderer>(0);
sprite.material.color = Color.cyan;
var skeleton = Make<SkeletonRenderer>(0);
player.gameObject.AddComponent<UndyingState>().effectLength = 4;

Frames(1);
WriteLine($"invincibility: UnDying {player.BehaviorState.UnDying}, colour {Name(playerSprite.color)}");
WriteLine($"checkpoint: none passed, current is null: {checkpoints.currentCheckpoint == null}");
// x 6 puts the player past the checkpoint at 5 only, and x 11 puts it past both.
foreach (var x in new[] { 6, 11 }) {
    player.transform.position = new Vector3(x, 0, 0);
    Frames(1);
    WriteLine($"checkpoint: player x {x}, current x {checkpoints.currentCheckpoint.transform.position.x}, active: {Object.FindObjectsOfType(typeof(ItemCheckpoint)).Length}");
}
WriteLine($"bound: camera x 20, bound x {bound.transform.position.x:0.00}");
foreach (var locked in new[] { true, false }) {
    bound.LockScene = locked;
    Frames(1);
    WriteLine($"bound: LockScene {locked}, FollowHorizontal {cam2D.FollowHorizontal}");
}
WriteLine($"magnet: coins follow {near.isFollowPlayer} (x {near.transform.position.x:0.0}), {far.isFollowPlayer} (x {far.transform.position.x})");
// Five frames have run so far, so these six bring the clock to 1.1 s, past the magnet's timeEffect
// of 1.
Frames(6);
WriteLine($"magnet: time out, magnet left: {Object.FindObjectOfType<MagnetController>() != null}");

// Called between frames, so the first line shows the state right after the call and the second
// shows it after one more frame.
second.RespawnPlayer();
WriteLine($"respawn: player {player.transform.position}, camera {camera.transform.position}, DisableUpdate {player.DisableUpdate}");
Frames(1);
WriteLine($"respawn: next frame, DisableUpdate {player.DisableUpdate}");

foreach (var health in new[] { 3, 5 }) {
    player.Health = health;
    healthBar.UpdateHealthStatus();
    WriteLine($"health bar: health {health} of 5, hearts {string.Join(" ", hearts.Select(h => h.activeSelf ? "o" : "-"))}");
}
WriteLine($"rotator: 1.2 s, delay 0.5 s, x rotation {rotator.transform.eulerAngles.x:0}");

var calledBack = false;
// Flicker is static, so an MMImage is added only to own the coroutine. A SkeletonRenderer is
// itself a MonoBehaviour and owns its own.
sprite.gameObject.AddComponent<MMImage>().StartCoroutine(MMImage.Flicker(sprite, Color.magenta, 0.2f, 0.6f, () => calledBack = true));
skeleton.StartCoroutine(MMImage.Flicker2(skeleton, Color.cyan, Color.magenta, 0.2f, 0.6f));
string sprites = "", skeletons = "";
// Each pass samples both colours and then runs a frame, giving nine samples 0.1 s apart. The first
// sample shows what the coroutines did inside StartCoroutine.
for (int i = 0; i < 9; i++, Frames(1)) {
    sprites += Name(sprite.material.color) + " ";
    skeletons += Name(skeleton.skeleton.color) + " ";
}
WriteLine($"sprite flicker: {sprites}; callback ran: {calledBack}");
WriteLine($"skeleton flicker: {skeletons}");
// The clock is at 2.1 s here, and 25 frames bring it to 4.6 s, past the effectLength of 4.
Frames(25);
WriteLine($"invincibility: over, UnDying {player.BehaviorState.UnDying}, colour {Name(playerSprite.color)}, effect left: {player.GetComponent<UndyingState>() != null}");
