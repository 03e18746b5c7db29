/*
 * Xunit tests that build small scenes on the frame runner in stubs/UnityEngine.cs and check what
 * the game scripts do to positions, flags, colours and components. xUnit makes a new instance for
 * every test, so the constructor clears Engine's static scene, coroutines, started set and clock
 * before each one. Every test builds its objects with Make, which places them before their
 * components are added. Most tests then step Engine.RunFrame through Frames and assert between
 * frames, so their timings are multiples of 0.25 s.
 */
using System.Reflection;
using Com.LuisPedroFonseca.ProCamera2D;
using Contra;
using MoreMountains.CorgiEngine;
using MoreMountains.Tools;
using Spine.Unity;
using UnityEngine;
using Xunit;

// Each test starts from an empty scene and plays frames of 0.25 s as the engine would.
public class JobTests {
    /// <summary>
    /// Without this, objects and coroutines left by an earlier test would still be found, updated
    /// and counted.
    /// </summary>
    public JobTests() => Engine.Clear();

    static T Make<T>(float x = 0, float z = 0) where T : Component, new() {
        var gameObject = new GameObject();
        gameObject.transform.position = new Vector3(x, 0, z);
        return gameObject.AddComponent<T>();
    }

    static void Frames(int count) {
        for (int i = 0; i < count; i++) Engine.RunFrame(0.25f);
    }

    [Fact]
    public void PassingCheckpointsMakesTheLastCurrentAndDeactivatesTheOneBefore() {
        var controller = Make<CheckpointController>();
        var first = Make<ItemCheckpoint>(5);
        var second = Make<ItemCheckpoint>(10);
        var player = Make<CharacterBehavior>();
        // Two frames with the player still at x 0 run Start on every script before any checkpoint
        // is passed.
        Frames(2);
        Assert.Null(controller.currentCheckpoint);
        player.transform.position = new Vector3(6, 0, 0);
        Frames(1);
        Assert.Same(first, controller.currentCheckpoint);
        player.transform.position = new Vector3(11, 0, 0);
        Frames(1);
        Assert.Same(second, controller.currentCheckpoint);
        Assert.False(first.gameObject.activeSelf);
        Assert.True(second.gameObject.activeSelf);
    }

    [Fact]
    public void RespawnMovesPlayerAndCameraAndDisablesUpdateUntilTheEndOfTheFrame() {
        var camera = Make<ProCamera2D>(20, -10);
        Make<CheckpointController>();
        var checkpoint = Make<ItemCheckpoint>(5);
        var player = Make<CharacterBehavior>(30);
        Frames(2);
        checkpoint.RespawnPlayer();
        Assert.True(player.DisableUpdate);
        Assert.Equal(new Vector3(5, 0, 0), player.transform.position);
        // The expected camera position takes the checkpoint's x but keeps the camera's own z of
        // -10.
        Assert.Equal(new Vector3(5, 0, -10), camera.transform.position);
        Frames(1);
        Assert.False(player.DisableUpdate);
    }

    [Fact]
    public void LeftBoundFollowsTheCameraAndLockSceneStopsHorizontalFollowing() {
        var camera = Make<Camera>(20, -10);
        var cam2D = camera.gameObject.AddComponent<ProCamera2D>();
        var bound = Make<BoxCollider2D>().gameObject.AddComponent<LeftboundController>();
        bound.LockScene = true;
        Frames(1);
        // Expected x is the camera's x minus half the width of an orthographic view, which is the
        // size of 5 times the aspect 1920/1080: 20 - 8.89 gives about 11.11. The z of -10 is the
        // camera's.
        Assert.Equal(new Vector3(20 - 5 * 1920f / 1080, 0, -10), bound.transform.position);
        Assert.False(cam2D.FollowHorizontal);
        bound.LockScene = false;
        Frames(1);
        Assert.True(cam2D.FollowHorizontal);
    }

    [Fact]
    public void MagnetPullsNearCoinsToItsParentUntilItRunsOut() {
        var player = Make<CharacterBehavior>();
        var magnet = Make<MagnetController>();
        magnet.transform.parent = player.transform;
        magnet.timeEffect = 0.5f;
        magnet.lengthEffect = 5;
        var near = Make<Coin>(3);
        var far = Make<Coin>(10);
        Frames(2);
        Assert.True(near.isFollowPlayer);
        // Coin.Update moves a following coin by min(1, 2 × 0.25), half the remaining distance per
        // frame, so from 3 it goes to 1.5 and then 0.75, well under 2.9.
        Assert.InRange(near.transform.position.x, 0, 2.9f);
        Assert.False(far.isFollowPlayer);
        Assert.Equal(10, far.transform.position.x);
        Assert.NotNull(Object.FindObjectOfType<MagnetController>());
        // This third frame takes the clock to 0.75 s, past the timeEffect of 0.5, and the magnet
        // must be gone by the end of it.
        Frames(1);
        Assert.Null(Object.FindObjectOfType<MagnetController>());
    }

    [Fact]
    public void HealthBarHidesOneHeartPerMissingHealth() {
        var player = Make<CharacterBehavior>();
        player.DefaultBehaviorParameters.MaxHealth = 5;
        player.Health = 3;
        // The scene holds no GameManager yet, so Instance adds one to a new GameObject and the
        // player is set on that.
        PersistentSingleton<GameManager>.Instance.Player = player;
        var hearts = new[] { new GameObject(), new GameObject(), new GameObject(), new GameObject(), new GameObject() };
        var bar = Make<HealthBar>();
        typeof(HealthBar).GetField("hearts", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(bar, hearts);
        bar.UpdateHealthStatus();
        // Health 3 of 5 hides the first two hearts and keeps the last three shown.
        Assert.Equal(new[] { false, false, true, true, true }, System.Array.ConvertAll(hearts, h => h.activeSelf));
        player.Health = 5;
        bar.UpdateHealthStatus();
        Assert.All(hearts, h => Assert.True(h.activeSelf));
    }

    [Fact]
    public void RotatorWaitsForItsDelayThenTurns() {
        var rotator = Make<AutoRotate>();
        rotator.delay = 0.25f;
        Frames(1);
        Assert.Equal(0, rotator.transform.eulerAngles.x);
        Frames(1);
        // The first frame uses up the 0.25 s delay, and the second turns the x angle by 25.
        Assert.Equal(25, rotator.transform.eulerAngles.x);
    }

    [Fact]
    public void FlickerAlternatesEndsWhiteAndCallsBackUnlessTheMaterialHasNoColour() {
        // The constructor runs only once, so both cases share one scene. Without a material
        // colour, every equality below must be false.
        foreach (var hasColour in new[] { true, false }) {
            var sprite = Make<SpriteRenderer>();
            if (hasColour) sprite.material.color = Color.cyan;
            var calledBack = false;
            sprite.gameObject.AddComponent<MMImage>().StartCoroutine(MMImage.Flicker(sprite, Color.magenta, 0.25f, 0.5f, () => calledBack = true));
            // StartCoroutine runs the routine to its first yield at once, so this checks the
            // colour before any frame has run.
            Assert.Equal(hasColour, sprite.material.color == Color.cyan);
            Frames(1);
            Assert.Equal(hasColour, sprite.material.color == Color.magenta);
            Frames(1);
            Assert.Equal(hasColour, sprite.material.color == Color.white);
            Assert.Equal(hasColour, calledBack);
        }
    }

    [Fact]
    public void SkeletonFlickerEndsOnTheGivenInitialColour() {
        var skeleton = Make<SkeletonRenderer>();
        skeleton.skeleton.SetColor(Color.white);
        skeleton.StartCoroutine(MMImage.Flicker2(skeleton, Color.cyan, Color.magenta, 0.25f, 0.5f));
        // The initial colour that is passed in, cyan, replaces the white set above, both at once
        // and again at the end.
        Assert.Equal(Color.cyan, skeleton.skeleton.color);
        Frames(1);
        Assert.Equal(Color.magenta, skeleton.skeleton.color);
        Frames(1);
        Assert.Equal(Color.cyan, skeleton.skeleton.color);
    }

    [Fact]
    public void InvincibilityLastsItsLengthThenRemovesItself() {
        var player = Make<CharacterBehavior>();
        var sprite = player.gameObject.AddComponent<SpriteRenderer>();
        player.gameObject.AddComponent<UndyingState>().effectLength = 0.5f;
        Frames(1);
        Assert.True(player.BehaviorState.UnDying);
        Assert.Equal(Color.cyan, sprite.color);
        // Two more frames take the clock to 0.75 s, past the effectLength of 0.5 s.
        Frames(2);
        Assert.Equal(Color.white, sprite.color);
        Assert.False(player.BehaviorState.UnDying);
        Assert.Null(player.GetComponent<UndyingState>());
    }
}
