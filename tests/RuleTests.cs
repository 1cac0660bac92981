/*
 * Checks the rules beneath the job tests: short taps and taps over the UI do not launch, parallax
 * steps and wrapping, the clamp on platform chance, animation frame timing, and a fader that keeps
 * its callback. It shares SceneTest's fresh scene and captured output.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>
/// The rules that the jobs rest on, where a job's own test would not see a fault.
/// </summary>
public class RuleTests : SceneTest
{
	[Fact]
	public void ShortTapsAndTapsOnTheUIDoNotJump()
	{
		Run("wait 1", "click menu.Play", "wait 1", "hold 0.2");
		Assert.False(scene.player.fly);
		Assert.False(scene.player.fire.gameObject.activeSelf);
		Run("hold 0.2");
		Assert.False(scene.player.fly);
		UICamera.isOverUI = true;
		Run("hold 1");
		UICamera.isOverUI = false;
		Assert.False(scene.player.fly);
		// jet_start sounds for each of the two short taps but not for the press over the UI.
		Assert.Equal(2, output.ToString().Split("Sound play jet_start").Length - 1);
	}

	[Fact]
	public void ParallaxStepsDoubleAndLayersWrapAt1024()
	{
		Run("wait 1", "click menu.Play");
		Transform target = new GameObject("target").transform;
		target.position = new Vector3(30, 0, 0);
		List<Vector3> targets = scene.cameras.targetPositions;
		float far = targets[0].x, near = targets[1].x;
		GameDispatcher.GameEvent(GameEventName.CameraSetTarget, target);
		// Moving the target 30 units shifts the far layer's target by -5 and the nearer one by
		// twice that, -10.
		Assert.Equal(far - 5, targets[0].x, 3);
		Assert.Equal(near - 10, targets[1].x, 3);
		Assert.Equal(30, targets[2].x, 3);
		scene.cameras.layers[0].localPosition = new Vector3(-1100, 0, 0);
		Run("wait 0.0167");
		Assert.Equal(far - 5 + 1024, targets[0].x, 3);
		// The layer at -1100 is moved back by 1024 to -76, and its target is moved by the same
		// 1024.
		Assert.InRange(scene.cameras.layers[0].localPosition.x, -1024, 0);
	}

	[Fact]
	public void PlatformChanceIsClampedToOneToAHundredPercent()
	{
		Platforma low = Lib.AddObject(scene.objects.platforms[1], scene.objects.transform);
		Platforma high = Lib.AddObject(scene.objects.platforms[1], scene.objects.transform);
		low.random = -5;
		high.random = 150;
		// One frame is enough for the clamp to be applied.
		Run("wait 0.0167");
		Assert.Equal(1, low.random);
		Assert.Equal(100, high.random);
	}

	[Fact]
	public void AnimationFramesFollowTheSpeedAndWrap()
	{
		SpriteAnimation fly = scene.player.anim.animations[1];
		fly.animData.speed = 5;
		scene.player.anim.Play("fly");
		Run("wait 0.0167");
		Assert.Equal("fly0", fly.mesh.material.mainTexture.name);
		Run("wait 0.15");
		Assert.Equal("fly0", fly.mesh.material.mainTexture.name);
		// At speed 5 the frame changes between 0.1667 s and 0.2667 s, then wraps back to fly0.
		Run("wait 0.1");
		Assert.Equal("fly1", fly.mesh.material.mainTexture.name);
		Run("wait 0.4");
		Assert.Equal("fly0", fly.mesh.material.mainTexture.name);
		Assert.Equal(1, fly.index);
	}

	[Fact]
	public void FaderKeepsItsCallbackWhenShownWithoutOne()
	{
		GameOver();
		Fader fader = GameObject.Find("Fader").GetComponent<Fader>();
		// Showing again with null keeps the earlier callback, so clicking the fader still returns
		// to the menu.
		fader.Show(null);
		Run("click fader", "wait 1");
		Assert.Equal(1, scene.menu.panel.alpha);
	}
}
