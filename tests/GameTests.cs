/*
 * Checks the loading screen, the level set-up and the blast trap against the scenes Example
 * builds. Each test starts from a reset engine, steps frames of chosen lengths and asserts on the
 * objects, the saved values and the static time and sound settings.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine's state is static: one test at a time, each from an empty scene.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class LoadingTests
{
    /// <summary>
    /// xUnit makes a new instance for each test, so this reset runs before every test.
    /// </summary>
    public LoadingTests() => Engine.Reset();

    [Fact]
    public void CountsTruncatedPercentThenHundredWhileTheBarFillsAndStops()
    {
        var loading = Example.LoadingScene(25);
        var text = loading.textindicator.GetComponent<Text>();

        // At 25 per cent a second, 0.5 s gives 12.5, and the text is expected to show it truncated
        // as "12%".
        Engine.Step(0.5f);
        Assert.Equal("12%", text.text);
        Assert.Equal(0.1f, loading._Loading_Bar.fillAmount, 4);
        // Rotate wraps angles into 0 to 360, so these readings are taken after wrapping.
        Assert.Equal(355, loading._Rotator.transform.rotation.eulerAngles.z);
        // Six more half-second steps bring 3.5 s, which is 87.5, shown as "87%".
        for (int i = 0; i < 6; i++) Engine.Step(0.5f);
        Assert.Equal("87%", text.text);
        // Six seconds would make 150, but the text is expected to stop at 100% with the bar full.
        for (int i = 0; i < 5; i++) Engine.Step(0.5f);
        Assert.Equal("100%", text.text);
        Assert.Equal(1, loading._Loading_Bar.fillAmount);
        Assert.Equal(300, loading._Rotator.transform.rotation.eulerAngles.z);
    }
}

public class LevelMangerTests
{
    public LevelMangerTests() => Engine.Reset();

    static GameObject[] Buses(LevelManger level) => new[] { level.Player1Bus, level.Player2Bus, level.Player3Bus };

    static Animator[] Doors(LevelManger level) => new[] { level.player1busleftdoor, level.player1busrightdoor,
        level.player2busleftdoor, level.player2busrightdoor, level.player3busleftdoor, level.player3busrightdoor };

    [Theory]
    [InlineData(2)]
    [InlineData(0)]
    public void SavedColorShowsThatBusOnlyAndNoneSavedLeavesAllThree(int color)
    {
        // Colour 0 saves nothing, so GetInt returns 0 for the missing key, and all three buses
        // should stay shown.
        if (color != 0) PlayerPrefs.SetInt("color", color);
        var (level, _, _) = Example.LevelScene("Player");
        Engine.Step(0.02f);
        var buses = Buses(level);
        for (int i = 0; i < 3; i++)
            Assert.Equal(color == 0 || color == i + 1, buses[i].activeSelf);
    }

    [Fact]
    public void FixedCameraLevelPlacesBusesCameraAndAnimatesDoors()
    {
        PlayerPrefs.SetInt("Levels", 1);
        var (level, _, _) = Example.LevelScene("Player");
        Engine.Step(0.02f);
        Assert.True(level.l1.activeSelf && level.l1instr.activeSelf);
        Assert.False(level.l2.activeSelf);
        // LevelScene gave every object its own place, so equal positions show the buses were moved
        // to lvl1.
        Assert.All(Buses(level), bus => Assert.Equal(level.lvl1.transform.position, bus.transform.position));
        Assert.All(Buses(level), bus => Assert.Equal(level.lvl1.transform.rotation, bus.transform.rotation));
        Assert.True(level.CamraSolider.activeSelf);
        Assert.False(level.RCCCamra.activeSelf);
        Assert.Equal(level.cam1.transform.position, level.Camra.transform.position);
        Assert.Equal(level.cam1.transform.rotation, level.Camra.transform.rotation);
        Assert.All(Doors(level), door => Assert.True(door.enabled));
    }

    [Fact]
    public void RccLevelSwitchesRigAndLeavesCameraAndDoors()
    {
        PlayerPrefs.SetInt("Levels", 9);
        var (level, _, _) = Example.LevelScene("Player");
        // The camera's place is read before the frame runs, so the later equality shows level 9
        // left it.
        var camra = level.Camra.transform.position;
        Engine.Step(0.02f);
        Assert.True(level.l9.activeSelf && level.l9instr.activeSelf);
        Assert.All(Buses(level), bus => Assert.Equal(level.lvl9.transform.position, bus.transform.position));
        Assert.True(level.RCCCamra.activeSelf);
        Assert.False(level.CamraSolider.activeSelf);
        Assert.Equal(camra, level.Camra.transform.position);
        Assert.All(Doors(level), door => Assert.False(door.enabled));
    }

    [Fact]
    public void FreeDriveHidesFuelBarAndSwitchesOffEveryFuelSystem()
    {
        PlayerPrefs.SetInt("Levels", 13);
        var (level, _, _) = Example.LevelScene("Player");
        Engine.Step(0.02f);
        Assert.False(level.FuelBar.activeSelf);
        Assert.All(Buses(level), bus => Assert.False(bus.GetComponent<FuelSystem>().enabled));
        Assert.All(Buses(level), bus => Assert.Equal(level.lvl13.transform.position, bus.transform.position));
        Assert.True(level.RCCCamra.activeSelf);
    }

    [Fact]
    public void NoSavedLevelChangesNothing()
    {
        // With no saved level, GetInt returns 0.
        var (level, _, _) = Example.LevelScene("Player");
        var bus = level.Player1Bus.transform.position;
        Engine.Step(0.02f);
        Assert.Equal(bus, level.Player1Bus.transform.position);
        Assert.False(level.l1.activeSelf || level.RCCCamra.activeSelf);
        Assert.True(level.CamraSolider.activeSelf && level.FuelBar.activeSelf);
    }
}

public class BlastTests
{
    public BlastTests() => Engine.Reset();

    static (GameObject, blast, Score) BusEntersTrap(string tag)
    {
        var (level, trap, score) = Example.LevelScene(tag);
        // This frame runs Score's Awake, so _instance is set before the trap fires.
        Engine.Step(0.5f);
        trap.OnTriggerEnter(level.Player1Bus.GetComponent<Collider>());
        return (level.Player1Bus, trap, score);
    }

    [Fact]
    public void PlayerBusIsBlownUpFailsTheMissionAfterThreeSecondsAndGoesAfterFour()
    {
        var (bus, trap, score) = BusEntersTrap("Player");
        // AddForce adds 0.02 times the given acceleration per call, so an upward velocity of 16
        // means the calls added up to 800.
        Assert.Equal(new Vector3(0, 16, 0), bus.GetComponent<Rigidbody>().velocity);
        Assert.True(trap.explosion.activeSelf && trap.Bus2Explosion.activeSelf && trap.Bus3Explosion.activeSelf);
        Assert.True(bus.transform.GetChild(8).gameObject.activeSelf);

        Engine.Step(2.5f);
        Assert.False(score.missionFailedPanel.activeSelf);
        Assert.Equal(1, AudioListener.volume);
        // Three game seconds after the trigger, the mission is expected to fail, with the sound
        // muted and the time scale at 0.089.
        Engine.Step(0.5f);
        Assert.True(score.missionFailedPanel.activeSelf);
        Assert.Equal(0, AudioListener.volume);
        Assert.Equal(0.089f, Time.timeScale);
        // Eleven real seconds at scale 0.089 add 0.979 game seconds, 3.979 in all, which is still
        // short of four. The next half second adds 0.0445, which passes four, so the delayed
        // Destroy removes the bus.
        Engine.Step(11f);
        Assert.Contains(bus, Engine.objects);
        Engine.Step(0.5f);
        Assert.DoesNotContain(bus, Engine.objects);
    }

    [Fact]
    public void OtherTagChangesNothing()
    {
        // A bus without the Player tag is expected to leave the trap inert.
        var (bus, trap, score) = BusEntersTrap("Untagged");
        Engine.Step(5f);
        Assert.False(trap.explosion.activeSelf || trap.Bus2Explosion.activeSelf || trap.Bus3Explosion.activeSelf);
        Assert.False(bus.transform.GetChild(8).gameObject.activeSelf || score.missionFailedPanel.activeSelf);
        Assert.Equal(new Vector3(0, 0, 0), bus.GetComponent<Rigidbody>().velocity);
        Assert.Contains(bus, Engine.objects);
    }
}
