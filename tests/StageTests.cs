/*
 * Drives whole stages through the host's text commands and checks what the player sees: dialogue
 * typed out over time, scripted breakdown scenes, rain drops, the level 1 tutorials, road signs,
 * and the cooler zone with its scene helpers. Each test gets a fresh host and cleared PlayerPrefs
 * from Play, opens a stage with Open, then alternates batches of Do commands with assertions on
 * objects found by name. The waits are timed so that each check lands either before or after a
 * timed event.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StageTests : Play
{
    /// <summary>
    /// Reads the label at the moment of the call, so a partly typed line shows only its typed
    /// prefix.
    /// </summary>
    static string Said { get { return Get<Text>("InfoText").text; } }

    [Fact]
    public void DialogueIsTypedOutFromTheTable()
    {
        Open(1, 1);
        Do("enter Talk", "wait 0.5");
        // Half a second in, the text starts with "Boran: T" but is not yet the full line, which
        // shows the line is revealed over time rather than set all at once.
        Assert.StartsWith("Boran: T", Said);
        Assert.NotEqual("Boran: Trees ahead. Use the winch to pull them away.", Said);
        Do("wait 2");
        Assert.Equal("Boran: Trees ahead. Use the winch to pull them away.", Said);
        // The avatar's texture is named after the speaker at the start of the line.
        Assert.Equal("Boran", Get<typeWriter>("InfoText").avatar.texture.name);
    }

    [Fact]
    public void Stage4BreakdownStopsTheEngineAndPlaysItsScene()
    {
        Open(1, 3);
        Do("gas 1", "enter TruckStop", "wait 4");
        Assert.False(Car.engineRunning || Car.canControl);
        // The smoke is parented to the truck, so it moves with it.
        Assert.Equal("Truck", GameObject.Find("Smoke(Clone)").transform.parent.name);
        Assert.StartsWith("Boran: Stay in the cab", Said);
        Do("wait 7");
        Assert.Equal("Ulvi: There he is. Let him fix it, then we go.", Said);
        Assert.Equal(0f, Car.speed);
        // The mechanic must still be hidden here and appear only after the next 2.5 s.
        Assert.False(Shown("Mechanic"));
        Do("wait 2.5");
        Assert.True(Shown("Mechanic"));
    }

    [Fact]
    public void Stage16BreakdownStopsTheEngineAndPlaysItsScene()
    {
        // Open adds the NexStage 1 call for level 2 before clicking stage 2.
        Open(2, 2);
        Do("enter TruckStop", "wait 4");
        Assert.False(Car.engineRunning || Car.canControl);
        // Unlike the level 1 breakdown, this smoke is placed at the truck's position rather than
        // parented to it.
        Assert.Equal(GameObject.Find("Truck").transform.position, GameObject.Find("UralSmoke(Clone)").transform.position);
        Assert.StartsWith("Boran: It blocks", Said);
        Do("wait 7");
        Assert.Equal("Ulvi: The help is here. Get ready to move.", Said);
        Do("wait 2.5");
        Assert.True(Shown("Ural"));
    }

    [Fact]
    public void RainDropsAppearInTheRainZoneAndFade()
    {
        Open(1, 2);
        Do("enter Rain", "wait 1");
        GameObject drop = GameObject.Find("Drop(Clone)");
        // Drops are spawned as children of Canvas.
        Assert.Equal("Canvas", drop.transform.parent.name);
        Do("exit Rain", "wait 8");
        Assert.False(Shown("Drop(Clone)"));

        // With the canvas at half scale, a newly spawned drop must still have a local scale of
        // one. The test steps single frames until a drop exists instead of waiting a fixed time.
        GameObject.Find("Canvas").transform.localScale = Vector3.one * 0.5f;
        Do("enter Rain");
        while (!Shown("Drop(Clone)")) Engine.Frame();
        Assert.Equal(Vector3.one, GameObject.Find("Drop(Clone)").transform.localScale);
    }

    [Fact]
    public void Level1TutorialsPointTheWayAndOpenTheControls()
    {
        Open(1, 0);
        // On stage 0, the hook, torque and power controls all start locked.
        Assert.False(Get<Button>("Hook").interactable || Get<Slider>("TorqShift").interactable || Get<Slider>("Power").interactable);
        Assert.True(Shown("Hint(Clone)"));
        Do("set Gear 3", "wait 0.1");
        Assert.False(Shown("Hint(Clone)"));
        Assert.NotNull(Get<buttondikkat>("Gas"));
        Do("enter Tutorial");
        Assert.True(Get<Slider>("TorqShift").interactable);
        Assert.Equal("TorqShift", GameObject.Find("Hint(Clone)").transform.parent.name);

        Do("call Canvas LoadNextLevel", "wait 0.5", "enter Tutorial", "wait 0.1");
        Assert.True(Get<Button>("Hook").interactable);
        Assert.NotNull(Get<buttondikkat>("Hook"));
        // Connecting the winch removes the buttondikkat from Hook, restores its scale to one and
        // moves the hint to Power.
        Do("key f", "wait 0.1", "call Marker(Clone) Connect", "wait 0.5");
        Assert.Null(Get<buttondikkat>("Hook"));
        Assert.Equal(Vector3.one, GameObject.Find("Hook").transform.localScale);
        Assert.Equal("Power", GameObject.Find("Hint(Clone)").transform.parent.name);
        Do("set Power 1", "wait 0.1");
        Assert.False(Shown("Tutorial") || Shown("Hint(Clone)"));
        // Play clears the prefs and Open(1, 0) writes only Level1, so Level2 can exist here only
        // if finishing the tutorial wrote it.
        Assert.True(PlayerPrefs.HasKey("Level2"));
        Assert.NotNull(Get<buttondikkat>("Gas"));
    }

    [Fact]
    public void RoadSignsRunAlongTheirPath()
    {
        Open(1, 2);
        Do("wait 0.1");
        GameObject sign = GameObject.Find("RoadSign(Clone)");
        // Positions only need to be within 2 units, as VectorNear defines, so frame timing doesn't
        // break the check.
        Assert.Equal(GameObject.Find("Path0").transform.position, sign.transform.position, new VectorNear());
        Do("wait 2.5");
        Assert.Equal(GameObject.Find("Path1").transform.position, sign.transform.position, new VectorNear());
        Do("wait 2.5");
        // The held reference compares equal to null once the sign is gone after its second leg.
        Assert.True(sign == null);
        // After the truck is turned around, no new sign spawns within 6 s.
        Do("move Truck 0 0 0 180", "wait 6");
        Assert.False(Shown("RoadSign(Clone)"));
    }

    [Fact]
    public void CoolerZoneAndSceneHelpers()
    {
        Open(1, 2);
        Do("set Gear 2");
        Car.EngineHeat = 100;
        Do("enter Cooler", "wait 1");
        // Starting from heat 100 in gear 2, one second in the cooler brings the heat to between 79
        // and 80. Five more seconds bring it to between 39 and 40.
        Assert.InRange(Car.EngineHeat, 79f, 80f);
        Do("wait 5", "exit Cooler");
        Assert.InRange(Car.EngineHeat, 39f, 40f);
        Do("call Sound PlaySound 2");
        Assert.Equal("Wood", Get<AudioSource>("Sound").lastOneShot.name);
        Assert.Equal("Truck", GameObject.Find("Sound").transform.parent.name);
        Assert.Equal(new Vector3(0, 0.5f, 0), Car.GetComponent<Rigidbody>().centerOfMass);
        Car.transform.rotation = Quaternion.Euler(0, 30, 0);
        Do("wait 0");
        // The compass yaw must match the truck's 30° yaw to three decimal places.
        Assert.Equal(30f, GameObject.Find("Compass").transform.rotation.eulerAngles.y, 3);
    }

    /// <summary>
    /// Treats two vectors as equal when they are less than 2 units apart.
    /// </summary>
    class VectorNear : System.Collections.Generic.IEqualityComparer<Vector3>
    {
        public bool Equals(Vector3 a, Vector3 b) { return Vector3.Distance(a, b) < 2; }
        /// <summary>
        /// The hash is constant because nearby vectors must never be split by differing hashes.
        /// </summary>
        public int GetHashCode(Vector3 v) { return 0; }
    }
}
