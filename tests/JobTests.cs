/*
 * Runs each gameplay job on the freshly loaded example scene through input lines and checks the
 * console log, objects' active flags and script fields. Lines printed through Engine.Say appear
 * once however many consecutive frames repeat them, which is why many checks count exactly one
 * label, texture or clip line.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>One test a job of ../shared/JOBS.md.</summary>
public class JobTests : SceneTest
{
	[Fact]
	public void GizmoPassDrawsAWhiteLineToEachWaypointFromTheOneBefore()
	{
		// The path nodes sit at x = 5, 10 and 15, so one pass draws two lines, the last from node2
		// to node3.
		Do("gizmos");
		Assert.Equal(2, Count("gizmo white line"));
		Assert.Equal(1, Count("line (10.0, 0.0, 0.0) to (15.0, 0.0, 0.0)"));
	}

	[Fact]
	public void AmmoLabelShowsBulletsLeftAndClips()
	{
		// '12 | 3' pairs the new bulletsLeft with the clips value 3 set by the Inspector.
		Do("set WeaponManager AmmoDisplay bulletsLeft 12", "wait 0.1");
		Assert.Equal("12 | 3", C<UILabel>("AmmoText").text);
	}

	[Fact]
	public void EnemyWalksFromWaypointToWaypointAndStopsNearThePlayer()
	{
		var enemy = O("patrol").transform;
		// The patrol starts at (20, 0, 20); after 3 s it is past wp1 (30, 0, 20) and heading to
		// wp2 (30, 0, 30). With distance 100 it must then stand still, face the player at the
		// origin and play idle.
		Do("wait 3");
		Assert.InRange(enemy.position.x, 29, 31);
		Assert.InRange(enemy.position.z, 21, 24);
		Assert.True(C<Animation>("patrol")["walk"].enabled);
		Do("set patrol oneWayPoint distance 100", "wait 0.1");
		var at = enemy.position;
		Do("wait 1");
		Assert.Equal(at, enemy.position);
		Assert.Equal((O("Player").transform.position - at).normalized, enemy.forward);
		Assert.True(C<Animation>("patrol")["idle"].enabled);
	}

	[Fact]
	public void FirstDinoComesFiveSecondsInAtItsSpawnPointThenOneRoundEveryTwentySeconds()
	{
		// 4.9 s runs 157 frames (t = 4.906) and 0.2 s six more (t = 5.094), bracketing the first
		// spawn at 5 s; the 19.8 s and 0.2 s waits bracket 25 s the same way.
		Do("wait 4.9");
		Assert.Equal(0, Dinos());
		Do("wait 0.2");
		var dino = Engine.all.Single(o => o.name.EndsWith("(Clone)"));
		Assert.Contains(dino.name, new[] { "raptor(Clone)", "trex(Clone)", "stego(Clone)" });
		Assert.Contains(dino.transform.position, Enumerable.Range(1, 5).Select(i => O("spwan_" + i).transform.position));
		Do("wait 19.8");
		Assert.Equal(1, Dinos());
		Do("wait 0.2");
		Assert.Equal(2, Dinos());
	}

	[Fact]
	public void SpawnPointsStartOffThenUpToThreeComeOnEveryFiveSeconds()
	{
		var points = Enumerable.Range(1, 5).Select(i => O("enemyPoint" + i)).ToArray();
		Do("wait 0.1");
		Assert.DoesNotContain(points, p => p.activeSelf);
		Do("wait 5");
		Assert.InRange(points.Count(p => p.activeSelf), 1, 3);
	}

	[Fact]
	public void HoldingFireShootsAtTheFireRateWithFlashClipAndSound()
	{
		// Holding fire 32 frames (1 s) at a rate of 0.125 s gives 8 bullet clones and 30 - 8 = 22
		// bullets, yet the fire sound prints in all 32 frames; a one-frame touch at rate 0.01 then
		// spends the last 2 bullets.
		Do("touch fire 1");
		Assert.Equal(22, C<Fire>("muzzle").bullets);
		Assert.Equal(1, Count("label 22 / 30"));
		Assert.Equal(1, Count("gunModel plays fire1"));
		Assert.Equal(32, Count("sound fire on Player"));
		Assert.Equal(8, Clones("bullet"));
		Assert.Equal(1, Clones("flash"));
		Do("set muzzle Fire fireRate 0.01", "set muzzle Fire bullets 2", "touch fire");
		Assert.Equal(0, C<Fire>("muzzle").bullets);
		Assert.Equal(10, Clones("bullet"));
	}

	[Fact]
	public void ZoomAimsInAndThenOutAfterAShortDelay()
	{
		// The touch frame and three more reach t = 0.125 with the view still 60; three more (t =
		// 0.219) give 40.
		Do("touch zoom", "wait 0.1");
		Assert.Equal(60, Camera.main.fieldOfView);
		Do("wait 0.1");
		Assert.Equal(40, Camera.main.fieldOfView);
		Do("wait 0.3", "touch zoom", "wait 0.2");
		Assert.Equal(60, Camera.main.fieldOfView);
		Assert.Equal(1, Count("gunModel plays Aim 1"));
	}

	[Fact]
	public void PistolAndGunButtonsSwitchTheWeaponWithASound()
	{
		Do("touch pistol");
		Assert.False(O("gunModel").activeSelf);
		Assert.True(O("pistolModel").activeSelf);
		Do("touch gun");
		Assert.True(O("gunModel").activeSelf);
		Assert.False(O("pistolModel").activeSelf);
		Assert.Equal(1, Count("sound pistolSwitch on Player"));
		Assert.Equal(1, Count("sound gunSwitch on Player"));
	}

	[Fact]
	public void PauseStopsTimeAndResumeBringsThePlayButtonsBack()
	{
		// With timeScale 0 the waits still run frames, so Update and OnGUI go on while Time.time
		// stands still.
		Do("wait 0.1", "touch pause", "wait 0.1");
		Assert.Equal(0, Time.timeScale);
		Assert.False(O("pause").activeSelf);
		Assert.False(O("fire").activeSelf);
		Assert.True(O("resume").activeSelf);
		Assert.True(O("menu").activeSelf);
		Assert.Equal(1, Count("texture paused"));
		Do("touch resume", "wait 0.1");
		Assert.Equal(1, Time.timeScale);
		Assert.True(O("pause").activeSelf);
		Assert.False(O("resume").activeSelf);
	}

	[Fact]
	public void MenuAndEscapeLoadTheMenuAndRestartLoadsTheGameWithTimeRunning()
	{
		// Loading the menu leaves Engine.all empty; Program.Start brings the game back for each
		// following part.
		Do("touch pause", "touch menu");
		Assert.Equal(1, Application.loadedLevel);
		Assert.Empty(Engine.all);
		Program.Start();
		Do("key Escape");
		Assert.Equal(1, Application.loadedLevel);
		Program.Start();
		Do("touch pause", "set GeneralScripts GameplayScript pauseCheck false", "set GeneralScripts GameplayScript gameOverCheck true",
			"set GeneralScripts GameplayScript goCheck true", "wait 0.1", "touch restart", "wait 0.1");
		Assert.Equal(0, Application.loadedLevel);
		Assert.False(C<GameplayScript>("GeneralScripts").gameOverCheck);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void HudShowsKillsThenGameOverShowsTheScore()
	{
		Do("set GeneralScripts GameplayScript dinoCount 12", "wait 0.1");
		Assert.Equal(1, Count("texture dinos"));
		Assert.Equal(1, Count("texture bullets"));
		Assert.Equal(1, Count("label 12"));
		Do("set GeneralScripts GameplayScript gameOverCheck true", "wait 3");
		Assert.False(O("fire").activeSelf);
		Assert.True(O("blood").activeSelf);
		Assert.Equal(1, Count("sound death on Player"));
		Assert.Equal(1, Count("texture gameOver"));
		Assert.Equal(1, Count("label Dino Killed  : 12"));
		Assert.Equal(1, Count("label Total Score : 60"));
		Assert.True(O("restart").activeSelf);
		Assert.True(O("menu").activeSelf);
	}

	[Fact]
	public void GrenadeButtonFlipsTheSavedPreference()
	{
		// Engine.Start clears preferences, so the value starts at 0 and two clicks flip it to 1
		// and back.
		Do("click Gernade");
		Assert.Equal(1, PlayerPrefs.GetInt("Gernade"));
		Do("click Gernade");
		Assert.Equal(0, PlayerPrefs.GetInt("Gernade"));
	}

	[Fact]
	public void BulletInTheHeadHurtsTheZombieAndShowsTheImageForThreeSeconds()
	{
		Do("wait 0.1", "hit head Bullet");
		Assert.Equal(0, C<ZombieMovement>("zombie").health);
		Assert.Equal(1, C<GameplayScript>("GeneralScripts").headShotCount);
		Assert.Equal(1, Count("sound headshot on Player"));
		Assert.Equal(1, Clones("headshot"));
		Do("wait 3.1");
		Assert.Equal(0, Clones("headshot"));
	}
}
