using System.Reflection;
using Com.LuisPedroFonseca.ProCamera2D;
using Contra;
using MoreMountains.CorgiEngine;
using MoreMountains.Tools;
using Spine.Unity;
using UnityEngine;
using Xunit;

// Each test starts from an empty scene and plays frames as the engine would.
public class JobTests {
    public JobTests() {
        Engine.Clear();
    }

    static T Make<T>(float x = 0, float z = 0) where T : Component, new() {
        var gameObject = new GameObject();
        gameObject.transform.position = new Vector3(x, 0, z);
        return gameObject.AddComponent<T>();
    }

    [Fact]
    public void J1_PassingCheckpointsMakesTheLastCurrentAndDeactivatesTheOneBefore() {
        var controller = Make<CheckpointController>();
        var first = Make<ItemCheckpoint>(5);
        var second = Make<ItemCheckpoint>(10);
        var player = Make<CharacterBehavior>();
        Engine.RunFrame(0.1f);
        Engine.RunFrame(0.1f);
        Assert.Null(controller.currentCheckpoint);

        player.transform.position = new Vector3(6, 0, 0);
        Engine.RunFrame(0.1f);
        Assert.Same(first, controller.currentCheckpoint);

        player.transform.position = new Vector3(11, 0, 0);
        Engine.RunFrame(0.1f);
        Assert.Same(second, controller.currentCheckpoint);
        Assert.False(first.gameObject.activeSelf);
        Assert.True(second.gameObject.activeSelf);
    }

    [Fact]
    public void J2_RespawnMovesPlayerAndCameraAndDisablesUpdateUntilTheEndOfTheFrame() {
        var camera = Make<ProCamera2D>(20, -10);
        Make<CheckpointController>();
        var checkpoint = Make<ItemCheckpoint>(5);
        var player = Make<CharacterBehavior>(30);
        Engine.RunFrame(0.1f);
        Engine.RunFrame(0.1f);

        checkpoint.RespawnPlayer();
        Assert.True(player.DisableUpdate);
        Assert.Equal(new Vector3(5, 0, 0), player.transform.position);
        Assert.Equal(new Vector3(5, 0, -10), camera.transform.position);
        Engine.RunFrame(0.1f);
        Assert.False(player.DisableUpdate);
    }

    [Fact]
    public void J4_MagnetPullsNearCoinsToItsParentUntilItRunsOut() {
        var player = Make<CharacterBehavior>();
        var magnet = Make<MagnetController>();
        magnet.transform.parent = player.transform;
        magnet.timeEffect = 0.5f;
        magnet.lengthEffect = 5;
        var near = Make<Coin>(3);
        var far = Make<Coin>(10);
        Engine.RunFrame(0.25f);
        Engine.RunFrame(0.25f);
        Assert.True(near.isFollowPlayer);
        Assert.InRange(near.transform.position.x, 0, 2.9f);
        Assert.False(far.isFollowPlayer);
        Assert.Equal(10, far.transform.position.x);
        Assert.NotNull(Object.FindObjectOfType<MagnetController>());

        Engine.RunFrame(0.25f);
        Assert.Null(Object.FindObjectOfType<MagnetController>());
    }
}
