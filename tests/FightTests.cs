/*
 * Drives the Mountains scene through Play's command lines and checks how fights change the rider's
 * cash, the rival's power_ and dest_ fields, and what the scene holds. Each test builds a new Play
 * first, which clears PlayerPrefs and reseeds Random, so cash starts at 0 and runs repeat. Control
 * and Rival look their component up by name on every access, so they always read the current scene
 * rather than one from an earlier test.
 */
using System.Linq;
using StandIn;
using UnityEngine;
using Xunit;

public class FightTests
{
	static BikeControl Control => Play.Get<BikeControl>("Bike0");
	static Opponent_AI Rival => Play.Get<Opponent_AI>("Rival");

	[Fact]
	public void APunchLandsOnTheRivalBesideAndPays15()
	{
		var play = new Play("Mountains");
		// The hold at this screen point lasts three seconds and is then released.
		string fight = play.Run("wait 4", "hold 80 530", "wait 3", "release");
		Assert.Equal(15, PlayerPrefs.GetInt("Cash"));
		// The rival starts at power 3, so one landed punch leaves 2.
		Assert.Equal(2, Rival.power_);
		Assert.Equal("ShowCash", Play.Get<Animator>("Cash15").state);
		// No message sent during the fight may go unhandled.
		Assert.DoesNotContain("has no receiver", fight);
	}

	[Fact]
	public void AmmoPickupArmsTheRiderWhoseBulletsExplodeTheNearestRivalAhead()
	{
		var play = new Play("Mountains");
		// After 3.5 s the ammo label reads 12, so each round below starts counting down from 12.
		Assert.Contains("Label ammo_style \"12\"", play.Run("wait 3.5", "show"));
		play.Run("hold 1180 700", "wait 0.6");
		Assert.Same(Play.Find("Rival").transform, Play.Get<Bullet>("Bullet(Clone)").target);
		// Each round waits 0.5 s for a hit: round 1 leaves ammo 11 and power 2, round 2 ammo 10
		// and power 1, and round 3 ammo 9 with power still 1 but dest_ set and one explosion.
		for (int round = 1; round <= 3; round++)
		{
			play.Run("wait 0.5");
			Assert.Equal(12 - round, Control.biker_.ammo_count);
			Assert.Equal(round < 3 ? 3 - round : 1, Rival.power_);
			Assert.Equal(round == 3, Rival.dest_);
			Assert.Equal(round == 3 ? 1 : 0, Play.Count("Explosion"));
			play.Run("wait 0.6");
		}
		// The explosion is kept before release so the test can check that it is gone 5.1 s later.
		GameObject explosion = Play.Find("Explosion(Clone)");
		play.Run("release");
		Assert.Equal("CarDestroy", Play.Find("Rival").tag);
		play.Run("wait 5.1");
		Assert.False(explosion);
	}

	[Fact]
	public void OnlyTheFistOnTheRivalsSideLands()
	{
		var play = new Play("Mountains");
		play.Run("wait 0.1");
		// Car1 is a second car, used to show that hitting it pays nothing.
		Collider rival = Play.Get<Collider>("Rival"), car = Play.Get<Collider>("Car1");
		// With only the right fist raised, the rival in its starting place is not hit and keeps
		// power 3.
		Control.hit_right = true;
		Control.OnTriggerStay(rival);
		Assert.Equal(3, Rival.power_);
		Control.hit_left = true;
		Control.OnTriggerStay(car);
		Assert.Equal(0, PlayerPrefs.GetInt("Cash"));
		// The first stay with the left fist lands and clears hit_left, so the second stay does
		// nothing and power stops at 2.
		Control.OnTriggerStay(rival);
		Control.OnTriggerStay(rival);
		Assert.Equal(2, Rival.power_);
		Assert.False(Control.hit_left);
		// Moving the rival to x = 10 puts it on the other side, where the still-raised right fist
		// lands; two punches at 15 each make 30.
		rival.transform.position = new Vector3(10, 0.5f, 150);
		Control.OnTriggerStay(rival);
		Assert.Equal(1, Rival.power_);
		Assert.Equal(30, PlayerPrefs.GetInt("Cash"));
	}

	[Fact]
	public void TheThirdHitExplodesARivalOnce()
	{
		var play = new Play("Mountains");
		play.Run("wait 0.1");
		// Two hits leave the rival whole.
		play.Run("send Rival GetHit", "send Rival GetHit");
		Assert.False(Rival.dest_);
		// Four hits destroy it, yet only one explosion exists, so hits after the third do not
		// explode it again.
		play.Run("send Rival GetHit", "send Rival GetHit", "wait 0.1");
		Assert.True(Rival.dest_);
		Assert.Equal(1, Engine.scene.Count(g => g.name == "Explosion(Clone)"));
		// Hit below 40 km/h, while its wheels still had torque: the wreck coasts on.
		Vector3 coasting = Rival.rigidbody.velocity;
		play.Run("wait 1");
		Assert.Equal(coasting, Rival.rigidbody.velocity);
	}

	[Fact]
	public void AShotSpendsAmmoOnlyWhenThereIsSomeAndFliesStraightWithoutATarget()
	{
		var play = new Play("Mountains");
		// With no ammo the shoot button is not drawn.
		Assert.DoesNotContain("shoot_btn", play.Run("show"));
		// Firing with zero ammo leaves the count at 0 and spawns no bullet.
		play.Run("send Rider FireGun");
		Assert.Equal(0, Control.biker_.ammo_count);
		Assert.Equal(0, Engine.scene.Count(g => g.name == "Bullet(Clone)"));
		Control.biker_.ammo_count = 1;
		play.Run("send Rider FireGun", "wait 0.5");
		Assert.Equal(0, Control.biker_.ammo_count);
		// Half a second after the shot, the bullet is more than 50 units ahead of the bike in z.
		Assert.True(Play.Find("Bullet(Clone)").transform.position.z > Play.Find("Bike0").transform.position.z + 50);
	}

	[Fact]
	public void RivalsDriveSlowChangeLanesAndBrakeAtGameOver()
	{
		var play = new Play("Mountains");
		GameObject car2 = Play.Find("Car2");
		play.Run("wait 3");
		// Velocity in m/s times 3.6 gives km/h; rivals hold about 40.
		Assert.InRange(car2.rigidbody.velocity.magnitude * 3.6f, 39, 40.5f);
		// Car2 has moved off the centre line while Car1 stays in its lane at x = 3.5.
		Assert.InRange(System.Math.Abs(car2.transform.position.x), 0.2f, 3.5f);
		Assert.Equal(3.5f, Play.Find("Car1").transform.position.x);
		GameObject rival = Play.Find("Rival");
		// Placing the rival on the bike makes them collide within about one frame; the rival stops
		// and the game ends.
		rival.transform.position = Play.Find("Bike0").transform.position;
		play.Run("wait 0.017");
		Assert.Equal(0, rival.rigidbody.velocity.magnitude);
		Assert.True(Control.game_over);
		// Eleven seconds after game over, Car2 has every wheel braking at torque 100 and its
		// engine sound stopped.
		play.Run("wait 11");
		var ai = car2.GetComponent<Opponent_AI>();
		Assert.All(ai.wheels_, w => Assert.Equal(100, w.brakeTorque));
		Assert.False(car2.audio.isPlaying);
	}
}
