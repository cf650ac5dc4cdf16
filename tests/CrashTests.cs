/*
 * Plays the Mountains level through crashes and the pause menu. It checks the time scale, ragdoll
 * and camera, sounds, score reports, ads, and the buttons that restart the level or leave it.
 * Control looks the bike script up afresh on each use.
 */
using UnityEngine;
using Xunit;

public class CrashTests
{
	static BikeControl Control => Play.Get<BikeControl>("Bike0");

	[Fact]
	public void ASideHurdleCrashesTheBikeThenTheGameOverPopupShows()
	{
		var play = new Play("Mountains", ("GooglePlay", 1));
		string crash = play.Run("wait 12", "tilt 0.5 0 0", "wait 5", "show");
		Assert.True(Control.game_over);
		Assert.Equal("crash", Control.anim.state);
		// A side crash runs in slow motion at 0.4 until the game-over screen appears, when the
		// scale is back to 1.
		Assert.Equal(0.4f, Time.timeScale);
		Assert.True(Control.rg_doll.activeInHierarchy);
		Assert.False(Control.cur_body_hide.activeInHierarchy);
		Assert.Same(Control.rg_doll_rigid.transform, Control.maincam.target);
		Assert.True(Control.rg_doll_rigid.rigidbody.velocity.z > 30);
		Assert.Contains("Social.ReportScore 2 to YOUR_LEADERBOARD_ID: no player signed in", crash);
		Assert.Contains("playing Bike0: crash_clip", crash);
		Assert.DoesNotContain("OhNo", crash);
		// The OhNo sound comes only after a further 2.5 s, not at the crash itself.
		Assert.Contains("playing OhNo", play.Run("wait 2.5", "show"));
		string over = play.Run("wait 7.5", "show");
		Assert.Equal(1, Time.timeScale);
		Assert.Contains("AdsManager: interstitial ad", over);
		Assert.Equal(2, System.Text.RegularExpressions.Regex.Matches(over, "Label textStyle \"3 km\"").Count);
		Assert.Contains("scene Mountains", play.Run("tap 400 750", "wait 0.5"));
		play.Run("wait 27");
		string menu = play.Run("tap 800 750", "wait 0.5");
		Assert.Contains("AdsManager: Unity or AdMob ad", menu);
		Assert.Contains("scene MainMenu", menu);
	}

	[Fact]
	public void AHurdleEndsTheRunAtOnce()
	{
		var play = new Play("Mountains");
		play.Run("wait 16", "tilt -0.5 0 0", "wait 6");
		Assert.True(Play.Get<GameControl>("GameController").gameOver);
		// Unlike the side crash above, this hurdle ends the run with no slow motion and no
		// ragdoll.
		Assert.Equal(1, Time.timeScale);
		Assert.False(Control.rg_doll.activeInHierarchy);
		Assert.Contains("DrawTexture gameover_bg", play.Run("show"));
	}

	[Fact]
	public void PauseStopsTimeUntilResumedOrLeft()
	{
		var play = new Play("Mountains");
		string paused = play.Run("wait 2", "tap 1230 70", "wait 1", "show");
		Assert.Equal(0, Time.timeScale);
		Assert.Contains("AdsManager: video ad", paused);
		Assert.Contains("DrawTexture pause_bg", paused);
		float z = Play.Find("Bike0").transform.position.z;
		play.Run("wait 1");
		// While paused at time scale 0, the bike does not move at all.
		Assert.Equal(z, Play.Find("Bike0").transform.position.z);
		play.Run("tap 600 750", "wait 1");
		Assert.Equal(1, Time.timeScale);
		Assert.True(Play.Find("Bike0").transform.position.z > z + 30);
		Assert.Contains("AdsManager: interstitial ad", play.Run("key Escape", "wait 0.1"));
		Assert.Equal(0, Time.timeScale);
		play.Run("key Escape");
		Assert.Equal(1, Time.timeScale);
		Assert.Contains("scene Mountains", play.Run("key Escape", "tap 300 750", "wait 0.5"));
		Assert.Equal(1, Time.timeScale);
		// Leaving from the pause menu, whether to the level or to the menu, must reset the time
		// scale to 1.
		string menu = play.Run("key Escape", "tap 900 750", "wait 0.5");
		Assert.Contains("scene MainMenu", menu);
		Assert.Equal(1, Time.timeScale);
	}
}
