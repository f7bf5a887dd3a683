/*
 * Checks the truck's own systems on opened stages: dashboard readouts, the gear slider and the
 * time skip offer, winch search, connect, pull and release, trees knocked down by the truck,
 * camera modes, and the driver's hand moving to the gear knob. Every test starts from Play's fresh
 * host and prefs. Some tests then call ReloadWithoutDriver, which reloads Level1 with the Driver
 * object inactive, and check how the winch and camera behave without a driver.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.Utility;
using Xunit;

public class TruckTests : Play
{
    // Loads level 1 again with its driver hidden before the scripts start, as on a truck without one.
    static void ReloadWithoutDriver()
    {
        SceneManager.LoadScene("Level1");
        // One frame lets the new scene's objects exist, so Driver can be found and switched off.
        // The wait that follows then lets the rest of the scene start without it.
        Engine.Frame();
        GameObject.Find("Driver").SetActive(false);
        Do("wait 0.1");
    }

    [Fact]
    public void DashboardFollowsTheTruck()
    {
        Open(1, 2);
        Do("set Gear 3", "gas 1", "wait 1");
        RPMCanvas dash = Get<RPMCanvas>("Dashboard");
        Assert.True(Car.speed > 0 && Car.EngineHeat > 0);
        // The speed label shows the speed floored to an integer. For example, 12.7 shows "12".
        Assert.Equal(Mathf.FloorToInt(Car.speed).ToString(), Get<Text>("Speed").text);
        Assert.Equal(Car.engineRPM / Car.maxEngineRPM, dash.RPM.fillAmount);
        // Heat fills against a scale of 500, so a heat of 250 gives a fill of 0.5.
        Assert.Equal(Car.EngineHeat / 500, dash.Heat.fillAmount);
        Assert.Equal("+10.0", dash.headMultipler.text);
        // The gear letter is D followed by the zero-based currentGear plus one. For example, gear
        // 0 shows "D1".
        Assert.Equal("D" + (Car.currentGear + 1), Get<Text>("GearLetter").text);
        Assert.NotEqual(0f, GameObject.Find("SpeedNeedle").transform.localEulerAngles.z);
        Assert.Equal("6x4", Get<WheelSelector>("TorqShift").ckct.text);

        Do("set TorqShift 1");
        Assert.Equal("6x6", Get<WheelSelector>("TorqShift").ckct.text);
        // Switching TorqShift to 6x6 changes the letter to H and turns the multiplier text red.
        Assert.Equal("H", Get<Text>("GearLetter").text);
        Assert.Equal(Color.red, dash.headMultipler.color);

        Do("set Gear 0", "wait 0.5");
        // Back in park (gear 0), the multiplier reads "- 5", a single UIFan exists and the exhaust
        // emission rate is 45.
        Assert.Equal("- 5", dash.headMultipler.text);
        Assert.Single(dash.GetComponentsInChildren<UIFan>());
        Assert.Equal(45f, Get<ParticleSystem>("Exhaust").emission.rate);
    }

    [Fact]
    public void GearSliderShiftsTheTruckAndOffersTheTimeSkipInPark()
    {
        Open(1, 2);
        // Gear slider values map to states as checked here: 0 is park, 1 is reverse, 2 is neutral
        // and 3 is drive.
        Assert.True(Car.ParkPos && Shown("TimeSkipper"));
        Do("set Gear 1");
        Assert.True(Car.reversele && !Shown("TimeSkipper"));
        Assert.Equal("R", Get<Text>("GearLetter").text);
        Do("set Gear 2");
        Assert.True(Car.NullPos);
        Assert.Equal("N", Get<Text>("GearLetter").text);
        PlayerPrefs.SetInt("ADS", 2);
        Do("set Gear 0");
        // With the ADS pref set to 2, returning to park no longer brings the time skip offer back.
        Assert.True(Car.ParkPos && !Shown("TimeSkipper"));
    }

    [Fact]
    public void WinchFindsTreesInReachConnectsPullsAndReleases()
    {
        Open(1, 2);
        Do("key f", "wait 0.1");
        Transform points = GameObject.Find("TreePoints").transform;
        // Key f finds two trees in reach and puts one marker child under TreePoints for each. The
        // camera turns to HeadSearch.
        Assert.Equal(2, points.childCount);
        Assert.NotEqual(1f, points.GetChild(0).localScale.x);
        Camer cam = Get<Camer>("Canvas");
        Assert.Equal(cam.HeadSearch, cam.Target);

        Do("call Marker(Clone) Connect", "wait 0.4");
        Hooker hooker = Get<Hooker>("Canvas");
        IKControl ik = Get<IKControl>("Driver");
        Assert.True(hooker.Connected);
        Assert.Equal(ik.Crank, ik.Target);
        Assert.False(Shown("Tree1"));
        // Connecting swaps Tree1 for a rigid clone and shows the wrench, and the driver's hand
        // goes to the crank.
        Assert.True(Shown("RigidTree(Clone)") && Shown("Wrench"));
        Do("set Power 1", "wait 0.5");
        // Full winch power pulls the truck forward along z.
        Assert.True(GameObject.Find("Truck").GetComponent<Rigidbody>().velocity.z > 0);
        Do("call Canvas TreeSearchButton");
        Assert.False(hooker.Connected);
        Assert.Equal(ik.rightHandObj, ik.Target);

        ReloadWithoutDriver();
        AudioSource sound = Get<AudioSource>("Canvas");
        Do("key f", "call Marker(Clone) Connect", "wait 0.4");
        // The last sound is cleared so that the check below can only pass if the Hook click itself
        // played the OnOff clip.
        sound.lastOneShot = null;
        Do("click Hook");
        Assert.False(Get<Hooker>("Canvas").Connected);
        Assert.Equal(Get<TreeHookFinder>("Canvas").OnOff, sound.lastOneShot);
    }

    [Fact]
    public void WinchReleasesWhenTooCloseTooFarOrAtTooWideAnAngle()
    {
        Open(1, 2);
        Hooker hooker = Get<Hooker>("Canvas");
        // Moving the truck right after connecting, with no wait in between, is enough to release
        // the winch.
        Do("key f", "call Marker(Clone) Connect", "wait 0.4", "move Truck 0 0 10");
        Assert.False(hooker.Connected);
        Do("move Truck 0 0 0", "wait 0.2", "key f", "call Marker(Clone) Connect", "wait 0.4", "move Truck 16 0 10");
        Assert.False(hooker.Connected);
        // A hook made at z 20 holds until the truck moves back to the origin.
        Do("move Truck 0 0 20", "wait 0.2", "key f", "call Marker(Clone) Connect", "wait 0.4");
        Assert.True(hooker.Connected);
        Do("move Truck 0 0 0");
        Assert.False(hooker.Connected);
    }

    [Fact]
    public void TreeHitByTheTruckFallsFadesAndDropsItsChips()
    {
        Open(1, 2);
        Do("enter Tree3", "wait 0.1");
        Assert.False(Shown("Tree3"));
        GameObject tree = GameObject.Find("RigidTree(Clone)");
        // The truck's hit swaps Tree3 for a rigid tree at (0, 0, -12).
        Assert.Equal(new Vector3(0, 0, -12), tree.transform.position);
        Material bark = tree.GetComponentsInChildren<MeshRenderer>()[0].material;
        Do("wait 1");
        Assert.True(bark.color.a < 0.5f);
        Do("wait 9");
        // After fading below half alpha, the bark returns to full alpha within 10 s. Its
        // MatChangeScr and TreeMatChanger components are removed by then.
        Assert.Equal(1f, bark.color.a);
        Assert.Empty(tree.GetComponentsInChildren<MatChangeScr>());
        Assert.Null(tree.GetComponent<TreeMatChanger>());
        Do("wait 14");
        Assert.False(Shown("Chip"));
        Do("enter Tree1", "wait 1");
        // The last Trunk found is taken to be the one from Tree1. It fades while the earlier tree
        // and TreeChanger's RigidTree template keep full alpha, so the fade affects only the new
        // tree.
        Assert.True(GameObject.FindGameObjectsWithTag("Untagged").Last(g => g.name == "Trunk").GetComponent<MeshRenderer>().material.color.a < 0.5f);
        Assert.Equal(1f, bark.color.a);
        Assert.Equal(1f, Get<TreeChanger>("Canvas").RigidTree.GetComponentsInChildren<MeshRenderer>()[0].material.color.a);
    }

    [Fact]
    public void CameraCyclesItsModesLooksAroundAndTakesTheCab()
    {
        Open(1, 2);
        Camer cam = Get<Camer>("Canvas");
        SmoothFollow follow = Camera.main.GetComponent<SmoothFollow>();
        Assert.Equal(cam.CamSol, cam.Target);
        Do("call Canvas CamChanger");
        Assert.Equal(cam.CamTop, cam.Target);
        Do("call Canvas CamChanger");
        // The third press enters state 3, with SmoothFollow off and the camera parented to
        // CamRotator. The fourth press returns to state 0.
        Assert.Equal(3, cam.lastState);
        Assert.False(follow.enabled);
        Assert.Equal(cam.CamRotator, Camera.main.transform.parent);
        Do("call Canvas CamChanger");
        Assert.Equal(0, cam.lastState);
        Assert.True(follow.enabled);

        Do("mouse 500 0", "call Canvas StartCounting", "mouse 200 0", "wait 0.1");
        // A 300 pixel drag, from 500 to 200, turns CamRotator by 10° of yaw.
        Assert.Equal(10f, cam.CamRotator.localEulerAngles.y, 2);
        Do("call Canvas StopCount", "wait 4");
        // Four seconds after StopCount, the view has returned to straight ahead.
        Assert.Equal(0f, cam.CamRotator.localEulerAngles.y);
        Do("key x");
        Assert.Equal(3, cam.lastState);
        // Key x takes the cab view, which is state 3 with the camera under DriverHead.
        Assert.Equal(cam.DriverHead, cam.CamObj.parent);

        ReloadWithoutDriver();
        Assert.Equal(2.35f, Camera.main.GetComponent<SmoothFollow>().distance);
        Do("key x");
        // Without a driver, the follow distance is 2.35 and the cab view hangs off the truck
        // itself.
        Assert.Equal(GameObject.Find("Truck").transform, Get<Camer>("Canvas").CamObj.parent.parent);
    }

    [Fact]
    public void DriversHandGoesToTheGearKnobAndBack()
    {
        Open(1, 2);
        IKControl ik = Get<IKControl>("Driver");
        // The first second lets the driver settle before the shift.
        Do("wait 1", "set Gear 3", "wait 0.5");
        Assert.Equal(ik.GearKnob, ik.Target);
        Assert.Equal(ik.GearKnob.position, ik.RightHandFollow.position);
        // The hand-follow point sits on the knob, and the animator's right-hand IK goal uses that
        // position.
        Assert.Equal(ik.RightHandFollow.position, Get<Animator>("Driver").ikPositions[AvatarIKGoal.RightHand]);
        Do("wait 0.6");
        // About 0.6 s later, the hand target is back on rightHandObj.
        Assert.Equal(ik.rightHandObj, ik.Target);
    }
}
