/*
 * Starts the game with Game.Start(1) and checks the fire extinguisher: picking it up with E,
 * holstering and drawing it, spraying and aiming with the mouse buttons, putting fires out and
 * letting them grow back, and the damage that smoke and fire deal. Each test, and each pass of a
 * looped test, begins from a fresh Game.Start. It then advances frames with the listed KeyCode
 * values and reads scene state through GameObject.Find and Lab's Get.
 */
using UnityEngine;
using UnityEngine.Experimental.VFX;
using UnityEngine.UI;
using Xunit;
using static Lab;

public class ExtinguisherTests
{
    /// <summary>
    /// A property rather than a field, so each use looks the object up again in the scene of the
    /// current test.
    /// </summary>
    static GameObject Held { get { return Get<Weapons>("Weapons").fireExtinguisher; } }

    [Fact]
    public void AimingAndReleasingEPicksTheExtinguisherUp()
    {
        Game.Start(1);
        GameObject pickup = GameObject.Find("Pickups").transform.GetChild(0).gameObject;
        // One frame with E only highlights the pickup and shows the prompt; the asserts expect the
        // extinguisher to be taken on the next frame, once E is no longer passed.
        Game.Frames(1, KeyCode.E);
        Assert.True(pickup.GetComponent<Pickup>().halo.enabled);
        Assert.NotNull(GameObject.Find("Press E To Interact"));

        Game.Frames(1);
        // Assert.False goes through the stub Object's implicit bool, which is false for a
        // destroyed object, so this checks destruction and not a null reference.
        Assert.False(pickup);
        Assert.True(Held.activeSelf);
        Assert.Equal(Weapon.WeaponType.FireExtinguisher, Get<Weapon>("Weapons").weaponType);
        Assert.Null(GameObject.Find("Press E To Interact"));
        Assert.NotNull(GameObject.Find("Press H To Holster"));
        Game.Frames(120);
        Assert.Null(GameObject.Find("Press H To Holster"));
    }

    [Fact]
    public void WalkingIntoAnInteractableHidesTheDefaultTypeAndDestroysThePickupType()
    {
        // With Default the pickup must still exist but be out of GameObject.Find's reach, which
        // only sees active objects; with Pickup it must be destroyed. Neither type may arm the
        // player.
        foreach (Interactible.InteractionType type in new[] { Interactible.InteractionType.Default, Interactible.InteractionType.Pickup })
        {
            Game.Start(1);
            GameObject pickup = GameObject.Find("Fire Extinguisher");
            pickup.GetComponent<Pickup>().pickup.interactionType = type;
            Game.Frames(30, KeyCode.W);
            Assert.Null(GameObject.Find("Fire Extinguisher"));
            Assert.Equal(type == Interactible.InteractionType.Pickup, !pickup);
            Assert.Equal(Weapon.WeaponType.None, Get<Weapon>("Weapons").weaponType);
        }
    }

    [Fact]
    public void HHolstersTheExtinguisherAndOneDrawsIt()
    {
        Game.Start(1);
        Game.Do("frames 1 E");
        Game.Do("frames 1 H");
        Assert.False(Held.activeSelf);
        Game.Do("frames 1 Alpha1");
        Assert.True(Held.activeSelf);
    }

    [Fact]
    public void LeftButtonSpraysRightButtonAimsAndMouseYTiltsWithinLimits()
    {
        Game.Start(1);
        Game.Do("frames 1 E");
        Transform nozzle = Held.transform.GetChild(0);
        Camera camera = Get<Camera>("Main Camera");
        Game.Frames(1, KeyCode.Mouse0);
        Assert.True(nozzle.GetComponent<VisualEffect>().isPlaying);
        Assert.True(nozzle.GetComponent<BoxCollider>().enabled);
        Assert.True(Get<AudioSource>("Spray").isPlaying);

        // Mouse0 is held together with Mouse1 here, yet after the next aim-only frame the spray
        // effect, collider and sound must all be off while the zoom and crosshair are on.
        Game.Frames(1, KeyCode.Mouse1, KeyCode.Mouse0);
        Game.Frames(1, KeyCode.Mouse1);
        Assert.False(nozzle.GetComponent<VisualEffect>().isPlaying);
        Assert.False(nozzle.GetComponent<BoxCollider>().enabled);
        Assert.False(Get<AudioSource>("Spray").isPlaying);
        Assert.Equal(30f, camera.fieldOfView);
        Assert.NotNull(GameObject.Find("Crosshair"));
        Game.Frames(1);
        Assert.Equal(60f, camera.fieldOfView);
        Assert.Null(GameObject.Find("Crosshair"));
        Assert.False(nozzle.GetComponent<VisualEffect>().isPlaying);
        Assert.False(nozzle.GetComponent<BoxCollider>().enabled);
        Assert.False(Get<AudioSource>("Spray").isPlaying);

        Game.Look(0, 2);
        // Precision 1 compares to one decimal place. The stub's eulerAngles wraps negative angles
        // into 0 to 360, so a tilt of -5 would read as 355, not 5.
        Assert.Equal(5f, Held.transform.eulerAngles.z, 1);
        Game.Look(0, 100);
        Assert.Equal(-90f, Held.GetComponent<FireExtinguisher>().maxRotation);
        Assert.Equal(5f, Held.transform.eulerAngles.z, 1);
    }

    [Fact]
    public void SprayingAFireDrainsItsHealthUntilItGoesOut()
    {
        Game.Start(1);
        Game.Do("frames 1 E");
        Game.Frames(75, KeyCode.W);
        GameObject fire = GameObject.Find("Fire");
        Slider bar = fire.transform.Find("Fire Health").GetComponent<Slider>();
        Game.Frames(60, KeyCode.Mouse0);
        Assert.True(bar.gameObject.activeSelf);
        // About half the bar goes in 60 sprayed frames, so 70 more frames are enough to empty it.
        Assert.InRange(bar.value, 0.4f, 0.6f);
        Game.Frames(70, KeyCode.Mouse0);
        Assert.False(fire.activeSelf);
        Assert.False(fire.GetComponent<VisualEffect>().isPlaying);
    }

    [Fact]
    public void AnUnsprayedFireGrowsBack()
    {
        Game.Start(1);
        Game.Do("frames 1 E");
        Game.Frames(75, KeyCode.W);
        Slider bar = GameObject.Find("Fire").transform.Find("Fire Health").GetComponent<Slider>();
        Game.Frames(30, KeyCode.Mouse0);
        // A frame without Mouse0 comes before the reading, so the regrowth is measured from a
        // value taken once spraying has stopped.
        Game.Frames(1);
        float sprayed = bar.value;
        Assert.True(sprayed < 1);
        Game.Frames(60);
        // Precision 3: after 60 unsprayed frames exactly 0.09 must have come back, so a reading of
        // 0.5 must become 0.59.
        Assert.Equal(sprayed + 0.09f, bar.value, 3);
    }

    [Fact]
    public void SmokeTakesOxygenFireTakesHealthAndBothTakeBoth()
    {
        // The expected values are for 10 frames inside each hazard. Standing in both costs 0.1
        // health and 0.03 oxygen, more than fire alone (0.01 health) or smoke alone (0.01 oxygen).
        foreach ((string hazard, float health, float oxygen) in new[] { ("Smoke", 1f, 0.99f), ("Fire", 0.99f, 1f), ("FireAndSmoke", 0.9f, 0.97f) })
        {
            Game.Start(1);
            Player.position = GameObject.Find(hazard).transform.position;
            Game.Frames(10);
            Assert.Equal(health, Health.value, 3);
            Assert.Equal(oxygen, Oxygen.value, 3);
        }
    }
}
