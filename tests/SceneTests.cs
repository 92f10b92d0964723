using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)] // the stand-in's scene is static

public class SceneTests
{
    /// <summary>
    /// Its own subclass gives the singleton test a separate static instance, since each closed
    /// generic type has its own statics.
    /// </summary>
    class Solo : RootMotion.Singleton<Solo> { }

    [Fact]
    public void PlayerHitsDrainEnergyUntilTheGunPhase()
    {
        GameObject.scene.Clear();
        var level = new GameObject("LevelManager").AddComponent<LevelManager>();
        level.ThiefGauge = new GameObject("Gauge").AddComponent<Image>();
        var thief = new GameObject("Thief");
        var ai = thief.AddComponent<RCCAICarController>();
        var energy = thief.AddComponent<ThiefCollisionManager>();
        energy.Energy = 100;
        energy.EnergyImpactMultiplier = 2;
        thief.SendMessage("Start");

        Hit(thief, "Player", 30);
        Hit(thief, "Untagged", 30);
        // The expected 0.4 matches 100 − 30 × 2 = 40 of 100 energy, with the Untagged hit changing
        // nothing.
        Assert.Equal(0.4f, level.ThiefGauge.fillAmount, 4);
        Assert.Equal(LevelManager.GameState.Chase, level.CurrentState);
        // Another 20 × 2 = 40 takes the remaining 40 to zero, where the AI must be off and the gun
        // phase begun.
        Hit(thief, "Player", 20);
        Assert.False(ai.enabled);
        Assert.Equal(LevelManager.GameState.Gun, level.CurrentState);

        level.CurrentState = LevelManager.GameState.Chase; // the switch happens once
        Hit(thief, "Player", 10);
        Assert.Equal(LevelManager.GameState.Chase, level.CurrentState);
    }

    static void Hit(GameObject thief, string tag, float speed) => thief.SendMessage("OnCollisionEnter",
        new Collision { gameObject = new GameObject("Car") { tag = tag }, relativeVelocity = new Vector3(0, 0, speed) });

    [Fact]
    public void ShadowTogglerSetsHardShadowsOnlyWhenOn()
    {
        foreach (var on in new[] { true, false })
        {
            GlobalsData.shadows = on;
            var light = new GameObject("Light").AddComponent<Light>();
            light.gameObject.AddComponent<ShadowToggler>();
            light.gameObject.SendMessage("Start");
            Assert.Equal(on ? LightShadows.Hard : LightShadows.None, light.shadows);
        }
    }

    [Fact]
    public void LoaderIconTurnsAboutZEachFrame()
    {
        var icon = new GameObject("Loader").AddComponent<RotateLoaderIcon>();
        Time.deltaTime = 0.5f;
        icon.gameObject.SendMessage("Update");
        icon.gameObject.SendMessage("Update");
        // Two frames of 0.5 s reaching −200 on z fit a turn of −200 degrees per second.
        Assert.Equal(new Vector3(0, 0, -200), icon.transform.eulerAngles);
    }

    [Fact]
    public void MyToolsFindGroundWithinReachAndTheNearestSpawnPoint()
    {
        Assert.True(MyTools.RandomPoint(new Vector3(5, 1, 5), 2, out var point));
        Assert.Equal(0, point.y);
        Assert.InRange(Vector3.Distance(point, new Vector3(5, 0, 5)), 0, 2);
        // The stub's NavMesh sample succeeds only within reach of height 0, so from height 50 with
        // reach 2 none can.
        Assert.False(MyTools.RandomPoint(new Vector3(5, 50, 5), 2, out point));
        Assert.Equal(Vector3.zero, point);

        var master = new GameObject("Spawns").transform;
        foreach (var z in new[] { 10f, 1f, 5f })
        {
            var spawn = new GameObject("Spawn").transform;
            spawn.position = new Vector3(0, 0, z);
            // The stub's parent setter adds the spawn to the master's child list, which the stub
            // Transform enumerates.
            spawn.parent = master;
        }
        var points = new List<Transform>();
        MyTools.GetSpawnPoint(master, points);
        var from = new GameObject("From").transform;
        // The expected values fit the nearest spawn beyond the range. With 2, z = 1 is too close
        // and 5 beats 10; with 20, no spawn qualifies, giving zero.
        Assert.Equal(new Vector3(0, 0, 5), MyTools.GetPointInARange(points, from, 2));
        Assert.Equal(Vector3.zero, MyTools.GetPointInARange(points, from, 20));
    }

    [Fact]
    public void FirstSingletonToWakeStaysTheInstance()
    {
        var first = new GameObject("First").AddComponent<Solo>();
        new GameObject("Second").AddComponent<Solo>();
        Assert.Same(first, Solo.instance);
    }
}
