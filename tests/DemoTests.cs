/*
 * Checks the demo scene, build index 2: each test loads it, runs one frame so it starts, then
 * presses buttons by name or clicks screen points and reads the main camera, its RTS_Camera target
 * or a target's spin.
 */
using System;
using RTS_Cam;
using UnityEngine;
using Xunit;

public class DemoTests
{
    [Fact]
    public void PitchButtonsSetTheMainCamerasPitchKeepingYawAndRoll()
    {
        Play.Load(2);
        Play.Wait(Play.Step);
        Transform camera = Camera.main.transform;
        // A non-zero yaw and roll show that the pitch buttons change only x.
        camera.localEulerAngles = new Vector3(10, 30, 5);
        Program.Press("45");
        Assert.Equal("(45, 30, 5)", camera.localEulerAngles.ToString());
        Program.Press("90");
        Assert.Equal("(90, 30, 5)", camera.localEulerAngles.ToString());
    }

    [Fact]
    public void AClickOnATargetFollowsItAndOnAnythingElseStops()
    {
        Play.Load(2);
        Play.Wait(Play.Step);
        RTS_Camera rtsCamera = Camera.main.GetComponent<RTS_Camera>();
        Play.Click(2, 3);
        Play.Wait(Play.Step);
        Assert.Equal("target 1", rtsCamera.target.gameObject.name);
        Assert.Equal("(2, 10, 3)", Camera.main.transform.position.ToString());
        // A click at (50, 50) keeps the target, while the one at (8, 8) clears it.
        Play.Click(50, 50);
        Assert.Equal("target 1", rtsCamera.target.gameObject.name);
        Play.Click(8, 8);
        Assert.Null(rtsCamera.target);
    }

    [Fact]
    public void TargetsGetARandomSpinOfAtMostTheirTumble()
    {
        Play.Load(2);
        Play.Wait(Play.Step);
        Vector3 spin = Play.At<Rigidbody>(2, 3).angularVelocity;
        double length = Math.Sqrt(spin.x * spin.x + spin.y * spin.y + spin.z * spin.z);
        // The lower bound rules out a zero spin.
        Assert.InRange(length, 0.0001, Play.Get<float>(Play.At<RandomRotator>(2, 3), "tumble"));
    }
}
