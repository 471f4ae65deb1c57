/*
 * Checks first-person movement in scene 1 and third-person movement in scene 3 by holding keys for
 * a set number of frames or feeding mouse deltas. It then reads positions, angles, controller
 * height, animator flags and footstep audio. Distances are asserted per frame count, so every
 * expected number rests on a fixed step per frame: at speed two, one unit after thirty frames
 * means 1/60 s per frame.
 */
using UnityEngine;
using Xunit;
using static Lab;

public class MovementTests
{
    [Fact]
    public void WalkingMovesAtSpeedTwoWithFootsteps()
    {
        Game.Start(1);
        // A pitch of 1.25 marks plain walking, and a single idle frame afterwards must stop the
        // footsteps.
        Game.Frames(30, KeyCode.D);
        AudioSource steps = Get<AudioSource>("Footsteps");
        Assert.Equal(1f, Player.position.x, 3);
        Assert.True(steps.isPlaying);
        Assert.Equal(1.25f, steps.pitch);
        Game.Frames(1);
        Assert.False(steps.isPlaying);
    }

    [Fact]
    public void SprintAndCrouchChangeSpeedHeightAndPitch()
    {
        Game.Start(1);
        // The idle frame comes first so the sprint starts from rest. 0.8 units in 12 frames is 4
        // units per second, heard at pitch 2.
        Game.Frames(1);
        Game.Frames(12, KeyCode.LeftShift, KeyCode.W);
        Assert.Equal(0.8f, Player.position.z, 3);
        Assert.Equal(2f, Get<AudioSource>("Footsteps").pitch);

        // Control toggles crouch, which gives height 1, 0.5 units in 30 frames (1 per second) and
        // pitch 1. Ten frames after a Space press the player is still at y 0.5.
        Game.Frames(1, KeyCode.LeftControl);
        Game.Frames(30, KeyCode.D);
        Assert.Equal(1f, Get<CharacterController>("Player").height);
        Assert.Equal(0.5f, Player.position.x, 2);
        Assert.Equal(1f, Get<AudioSource>("Footsteps").pitch);
        Game.Frames(1, KeyCode.Space);
        Game.Frames(10);
        Assert.Equal(0.5f, Player.position.y, 3);

        // A second Control press stands the player back up to height 2 and y 1.
        Game.Frames(1, KeyCode.LeftControl);
        Game.Frames(1);
        Assert.Equal(2f, Get<CharacterController>("Player").height);
        Assert.Equal(1f, Player.position.y, 3);
    }

    [Fact]
    public void JumpFallsBackAndACeilingStopsTheRise()
    {
        Game.Start(1);
        // With no ceiling the jump peaks above 1.7 and lands back at y 1.
        Assert.True(Highest(60) > 1.7f);
        Assert.Equal(1f, Player.position.y, 3);

        // The ceiling's underside sits at 2.5 - 0.1 = 2.4. The rise is cut off near y 1.4, and by
        // the end of 15 frames the player is falling below 1.2.
        GameObject ceiling = new GameObject("Ceiling");
        ceiling.transform.position = new Vector3(0, 2.5f, 0);
        ceiling.AddComponent<BoxCollider>().size = new Vector3(4, 0.2f, 4);
        Assert.InRange(Highest(15), 1.39f, 1.41f);
        Assert.True(Player.position.y < 1.2f);
    }

    /// <summary>
    /// Presses Space for one frame and then samples the height after each following frame. Starting
    /// the maximum at 0 is enough because the player starts at y 1.
    /// </summary>
    static float Highest(int frames)
    {
        Game.Frames(1, KeyCode.Space);
        float highest = 0;
        for (int i = 0; i < frames; i++)
        {
            Game.Frames(1);
            highest = System.Math.Max(highest, Player.position.y);
        }
        return highest;
    }

    [Fact]
    public void MouseTurnsThePlayerAndPitchesTheCameraWithinNinetyDegrees()
    {
        Game.Start(1);
        Time.timeScale = 0;
        // Reloading scene 1 must put timeScale back to 1 and lock the cursor.
        Game.Do("load 1");
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(CursorLockMode.Locked, Cursor.lockState);

        // A delta of (20, -10) gives yaw 50 and camera pitch 25, so one mouse unit is 2.5 degrees.
        // The later -100 move is held at a pitch of 90.
        Game.Look(20, -10);
        Transform camera = Player.Find("Main Camera");
        Assert.Equal(50f, Player.eulerAngles.y, 2);
        Assert.Equal(25f, camera.eulerAngles.x, 2);
        Game.Look(0, -100);
        Assert.Equal(90f, camera.eulerAngles.x, 0);
    }

    [Fact]
    public void ThirdPersonBodyWalksRunsAndJumps()
    {
        Game.Start(3);
        Animator animator = Get<Animator>("Player");
        // W covers 1 unit in 20 frames, which is 3 per second. Adding Shift covers 0.95 more in 10
        // frames, which is 5.7 per second.
        Game.Frames(20, KeyCode.W);
        Assert.Equal(1f, Player.position.z, 3);
        Assert.True(animator.GetBool("WalkingFwBw"));
        Game.Frames(10, KeyCode.W, KeyCode.LeftShift);
        Assert.Equal(1.95f, Player.position.z, 3);
        Assert.True(animator.GetBool("isRunning"));
        // Strafing sets WalkingRgLf. One frame after Space, isJumping is set and the rigidbody is
        // moving upward.
        Game.Frames(1, KeyCode.A);
        Assert.True(animator.GetBool("WalkingRgLf"));
        Game.Frames(1, KeyCode.Space);
        Game.Frames(1);
        Assert.True(animator.GetBool("isJumping"));
        Assert.True(Get<Rigidbody>("Player").velocity.y > 0);
    }

    [Fact]
    public void ThirdPersonCameraTurnsTargetAndPlayerButOnlyTheTargetWithF()
    {
        Game.Start(3);
        Transform target = GameObject.Find("Camera Target").transform;
        // Here one mouse unit is one degree: x 10 turns the player to 10 and y 5 tilts the target
        // to -5, read as 355. With F held, x 10 turns only the target, to yaw 20, and the -100 y
        // move stops the target's pitch at 30.
        Game.Look(10, 5);
        Assert.Equal(10f, Player.eulerAngles.y, 2);
        Assert.Equal(355f, target.eulerAngles.x, 2);
        Game.Look(10, -100, 1, KeyCode.F);
        Assert.Equal(20f, target.eulerAngles.y, 2);
        Assert.Equal(30f, target.eulerAngles.x, 2);
        Assert.Equal(10f, Player.eulerAngles.y, 2);
    }

    [Fact]
    public void LabTestRollsTheObjectWithMouseY()
    {
        Game.Start(3);
        // A y delta of 2 rolls the extinguisher to 5 degrees, the same 2.5 factor as the
        // first-person look.
        Game.Look(0, 2);
        Assert.Equal(5f, GameObject.Find("Fire Extinguisher").transform.eulerAngles.z, 2);
    }
}
