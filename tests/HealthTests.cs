/*
 * Checks the health and oxygen bars after Game.Start(1): smoke draining oxygen and its delayed
 * refill, the oxygen cost of sprinting and the sprint lock, health lost to low oxygen, and the
 * lose panel with grade F at zero health.
 */
using UnityEngine;
using Xunit;
using static Lab;

public class HealthTests
{
    [Fact]
    public void OxygenLostInSmokeRefillsOnlyAfterTheDamageStopsAndTimeToWaitPasses()
    {
        Game.Start(1);
        Game.Frames(200);
        Player.position = GameObject.Find("Smoke").transform.position;
        Game.Frames(100);
        Assert.Equal(0.9f, Oxygen.value, 3);
        Player.position = new Vector3(0, 1, 0);
        // The 280 frames after leaving the smoke must change nothing, and the next 60 must refill.
        // The wait before refilling therefore ends somewhere between those two counts.
        Game.Frames(280);
        Assert.Equal(0.9f, Oxygen.value, 3);
        Game.Frames(60);
        Assert.True(Oxygen.value > 0.95f);
    }

    [Fact]
    public void SprintingDrainsOxygenAndLocksAtPointTwoUntilOxygenIsFull()
    {
        Game.Start(1);
        HealthSystem healthSystem = Get<HealthSystem>("Health System");
        Game.Frames(12, KeyCode.LeftShift, KeyCode.W);
        Assert.Equal(0.94f, Oxygen.value, 3);

        Oxygen.value = 0.2f;
        Game.Frames(2, KeyCode.LeftShift, KeyCode.W);
        Assert.False(healthSystem.canSprint);
        Assert.Equal(1.25f, Get<AudioSource>("Footsteps").pitch);
        // 0.9 is well above the 0.2 that set the lock, yet sprinting must stay locked; only a full
        // bar at 1 may unlock it.
        Oxygen.value = 0.9f;
        Game.Frames(1);
        Assert.False(healthSystem.canSprint);
        Oxygen.value = 1f;
        Game.Frames(1);
        Assert.True(healthSystem.canSprint);
    }

    [Fact]
    public void OxygenUnderTheMinimumDrainsHealth()
    {
        Game.Start(1);
        Oxygen.value = 0.1f;
        Game.Frames(60);
        Assert.Equal(0.9f, Health.value, 3);
    }

    [Fact]
    public void HealthAtZeroShowsTheLosePanelWithGradeF()
    {
        Game.Start(1);
        Health.value = 0;
        Game.Frames(1);
        Assert.NotNull(GameObject.Find("Lose Panel"));
        Assert.Equal("Grade: F", TextOf("Grade"));
        Assert.Equal(0f, Time.timeScale);
    }
}
