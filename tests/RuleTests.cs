/*
 * Pins the rules behind the jobs: spawn growth by round and by play time, reload and aim blocking
 * input, repeated weapon presses, the game-over delay, pause, preference values other than 0 or 1,
 * a non-bullet hit, the grenade label and waypoint looping.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The rules, branches and error paths the jobs rest on.</summary>
public class RuleTests : SceneTest
{
	[Fact]
	public void RoundsSpawnOneTwoThreeFourThenFiveDinos()
	{
		// spawned[0] is the first round, seen at 5.1 s; each later entry is what one 20 s wait
		// adds, so 27 entries cover rounds up to 525 s.
		var spawned = new int[27];
		Do("wait 5.1");
		spawned[0] = Dinos();
		for (int round = 1; round < spawned.Length; round++)
		{
			var before = Dinos();
			Do("wait 20");
			spawned[round] = Dinos() - before;
		}
		Assert.Equal(new[] { 1, 1, 1, 1, 1, 1, 2, 2, 2, 2, 2, 3, 3, 3, 3, 3, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 5 }, spawned);
	}

	[Fact]
	public void MoreSpawnPointsComeOnAsPlayTimeGrows()
	{
		// A thousand points keep the scene's five from capping the count: three are on at 119.9 s,
		// a fourth by 120.9 s, a fifth by 240.9 s.
		var points = Enumerable.Range(0, 1000).Select(i => new GameObject("point" + i)).ToArray();
		C<EnemyController>("EnemyController").SpwanPoints = points;
		Do("wait 119.9");
		Assert.Equal(3, points.Count(p => p.activeSelf));
		Do("wait 1");
		Assert.Equal(4, points.Count(p => p.activeSelf));
		Do("wait 120");
		Assert.Equal(5, points.Count(p => p.activeSelf));
	}

	[Fact]
	public void EmptyMagazineReloadsAndInputWaitsForReloadAndAim()
	{
		var fire = C<Fire>("muzzle");
		Do("set muzzle Fire bullets 0", "touch fire");
		Assert.Equal(30, fire.bullets);
		Assert.Equal(1, Count("sound reload on Player"));
		Assert.True(C<Animation>("gunModel")["reload"].enabled);
		// Fire and zoom do nothing while the 1 s reload clip plays; after it, a zoom touch still
		// blocks fire for a short aim, so only the last touch spends a bullet.
		Do("touch fire 0.5", "touch zoom");
		Assert.Equal(30, fire.bullets);
		Assert.Equal(60, Camera.main.fieldOfView);
		Do("wait 0.5", "touch zoom", "touch fire 0.1");
		Assert.Equal(30, fire.bullets);
		Do("wait 0.3", "touch fire");
		Assert.Equal(29, fire.bullets);
	}

	[Fact]
	public void HoldingOrPressingTheSameWeaponAgainPlaysNoSound()
	{
		Do("touch pistol 0.5", "wait 0.1", "touch pistol");
		Assert.Equal(1, Count("sound pistolSwitch"));
		Do("touch gun", "wait 0.1", "touch gun");
		Assert.Equal(1, Count("sound gunSwitch"));
	}

	[Fact]
	public void GameOverScreenWaitsTwoAndAHalfSecondsAndTheDeathSoundPlaysOnce()
	{
		Do("set GeneralScripts GameplayScript gameOverCheck true", "wait 2.4");
		Assert.Equal(0, Count("texture gameOver"));
		Assert.False(O("restart").activeSelf);
		Do("wait 0.2");
		Assert.Equal(1, Count("texture gameOver"));
		Do("wait 2");
		Assert.Equal(1, Count("sound death"));
	}

	[Fact]
	public void NothingMovesOnWhilePaused()
	{
		// timeScale 0 makes deltaTime 0, so frames run but time and velocity moves stay put and no
		// dino appears.
		Do("touch pause");
		var time = Time.time;
		var at = O("patrol").transform.position;
		Do("wait 10");
		Assert.Equal(time, Time.time);
		Assert.Equal(at, O("patrol").transform.position);
		Assert.Equal(0, Dinos());
		Do("touch resume", "wait 5");
		Assert.Equal(1, Dinos());
	}

	[Fact]
	public void GrenadePreferenceOtherThanZeroOrOneStays()
	{
		PlayerPrefs.SetInt("Gernade", 5);
		Do("click Gernade");
		Assert.Equal(5, PlayerPrefs.GetInt("Gernade"));
	}

	[Fact]
	public void HeadIgnoresAColliderNotTaggedBullet()
	{
		Do("wait 0.1", "hit head Rock");
		Assert.Equal(100, C<ZombieMovement>("zombie").health);
		Assert.Equal(0, C<GameplayScript>("GeneralScripts").headShotCount);
		Assert.Equal(0, Clones("headshot"));
	}

	[Fact]
	public void GrenadeLauncherLabelShowsOnlyClips()
	{
		Do("set gunModel WeaponScript GunType GRENADE_LAUNCHER", "wait 0.1");
		Assert.Equal("3", C<UILabel>("AmmoText").text);
	}

	[Fact]
	public void PatrolLoopsBackAfterTheLastWaypointOnlyWhenLoopIsOn()
	{
		var wp3 = O("wp3").transform.position;
		Do("wait 10");
		Assert.True(Vector3.Distance(wp3, O("patrol").transform.position) > 2);
		Program.Start();
		// Program.Start reloads the scene mid-test, so this second run starts again at time 0.
		Do("set patrol oneWayPoint loop false", "wait 10");
		Assert.True(Vector3.Distance(wp3, O("patrol").transform.position) < 1);
		Assert.Equal(Vector3.zero, C<Rigidbody>("patrol").velocity);
	}
}
