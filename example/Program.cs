// The start: plays the engine's part for a small level, as a scene would hold it, and prints what
// each script did.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Com.LuisPedroFonseca.ProCamera2D;
using Contra;
using MoreMountains.CorgiEngine;
using MoreMountains.Tools;
using Spine.Unity;
using UnityEngine;

static T Make<T>(float x, float z = 0) where T : Component, new() {
    var gameObject = new GameObject();
    gameObject.transform.position = new Vector3(x, 0, z);
    return gameObject.AddComponent<T>();
}

static string Name(Color color) =>
    color == Color.white ? "white" : color == Color.cyan ? "cyan" : color == Color.magenta ? "magenta" : color.ToString();

static void Frames(int count) {
    for (int i = 0; i < count; i++)
        Engine.RunFrame(0.1f);
}

// The scene, with the fields the Inspector would set.
var camera = Make<Camera>(20, -10);
var cam2D = camera.gameObject.AddComponent<ProCamera2D>();
var player = Make<CharacterBehavior>(0);
var playerSprite = player.gameObject.AddComponent<SpriteRenderer>();
player.DefaultBehaviorParameters.MaxHealth = 5;
player.Health = 3;
PersistentSingleton<GameManager>.Instance.Player = player;
var checkpoints = Make<CheckpointController>(0);
var first = Make<ItemCheckpoint>(5);
var second = Make<ItemCheckpoint>(10);
var bound = Make<BoxCollider2D>(0).gameObject.AddComponent<LeftboundController>();
var magnet = Make<MagnetController>(0);
magnet.transform.parent = player.transform;
magnet.timeEffect = 1;
magnet.lengthEffect = 5;
var near = Make<Coin>(3);
var far = Make<Coin>(20);
var hearts = Enumerable.Range(0, 5).Select(i => new GameObject()).ToArray();
var healthBar = Make<HealthBar>(0);
typeof(HealthBar).GetField("hearts", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(healthBar, hearts);
var rotator = Make<AutoRotate>(0);
rotator.delay = 0.5f;
var flickerSprite = Make<SpriteRenderer>(0);
flickerSprite.material.color = Color.cyan;
var skeleton = Make<SkeletonRenderer>(0);
var undying = player.gameObject.AddComponent<UndyingState>();
undying.effectLength = 4;

Frames(1);
System.Console.WriteLine($"J9 invincibility: UnDying {player.BehaviorState.UnDying}, player colour {Name(playerSprite.color)}");
System.Console.WriteLine($"J1 checkpoints: before any is passed, current is {checkpoints.currentCheckpoint?.transform.position.x.ToString() ?? "none"}");
player.transform.position = new Vector3(6, 0, 0);
Frames(1);
System.Console.WriteLine($"J1 checkpoints: player at x 6, current at x {checkpoints.currentCheckpoint.transform.position.x}");
player.transform.position = new Vector3(11, 0, 0);
Frames(1);
System.Console.WriteLine($"J1 checkpoints: player at x 11, current at x {checkpoints.currentCheckpoint.transform.position.x}, the one at x 5 active: {first.gameObject.activeSelf}");

System.Console.WriteLine($"J3 left bound: camera x 20, bound x {bound.transform.position.x:0.00}, following horizontally: {cam2D.FollowHorizontal}");
bound.LockScene = true;
Frames(1);
System.Console.WriteLine($"J3 left bound: LockScene true, following horizontally: {cam2D.FollowHorizontal}");
bound.LockScene = false;
Frames(1);
System.Console.WriteLine($"J3 left bound: LockScene false, following horizontally: {cam2D.FollowHorizontal}");

System.Console.WriteLine($"J4 magnet: near coin follows {near.isFollowPlayer}, now at x {near.transform.position.x:0.00}; far coin follows {far.isFollowPlayer}, at x {far.transform.position.x}");
Frames(6);
System.Console.WriteLine($"J4 magnet: after its time, magnet in scene: {Object.FindObjectOfType<MagnetController>() != null}, near coin at x {near.transform.position.x:0.00}");

second.RespawnPlayer();
System.Console.WriteLine($"J2 respawn: player at {player.transform.position}, camera at {camera.transform.position}, DisableUpdate {player.DisableUpdate}");
Frames(1);
System.Console.WriteLine($"J2 respawn: next frame, DisableUpdate {player.DisableUpdate}");

healthBar.UpdateHealthStatus();
System.Console.WriteLine($"J5 health bar: health 3 of 5, hearts shown: {string.Join(" ", hearts.Select(h => h.activeSelf ? "o" : "-"))}");
player.Health = 5;
healthBar.UpdateHealthStatus();
System.Console.WriteLine($"J5 health bar: health 5 of 5, hearts shown: {string.Join(" ", hearts.Select(h => h.activeSelf ? "o" : "-"))}");

System.Console.WriteLine($"J6 rotator: after 1.2 s with a 0.5 s delay at 100 degrees/s, x rotation {rotator.transform.eulerAngles.x:0.0}");

var sprites = new List<string>();
var skeletons = new List<string>();
var calledBack = false;
flickerSprite.gameObject.AddComponent<MMImage>().StartCoroutine(MMImage.Flicker(flickerSprite, Color.magenta, 0.2f, 0.6f, () => calledBack = true));
skeleton.StartCoroutine(MMImage.Flicker2(skeleton, Color.cyan, Color.magenta, 0.2f, 0.6f));
for (int i = 0; i < 9; i++) {
    sprites.Add(Name(flickerSprite.material.color));
    skeletons.Add(Name(skeleton.skeleton.color));
    Frames(1);
}
System.Console.WriteLine($"J7 sprite flicker: {string.Join(" ", sprites)}; callback ran: {calledBack}");
System.Console.WriteLine($"J8 skeleton flicker: {string.Join(" ", skeletons)}");

Frames(25);
System.Console.WriteLine($"J9 invincibility: after its length, UnDying {player.BehaviorState.UnDying}, player colour {Name(playerSprite.color)}, effect still on: {player.GetComponent<UndyingState>() != null}");
