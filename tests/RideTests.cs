/*
 * Drives the Mountains scene through timed waits, tilts and held touches, and checks the bike's
 * speed, steering and lean, the camera and scenery following, nitro and boost, stunt payouts and
 * the high score. Speeds are read in km/h from the rigidbody, and positions by object name. Each
 * test starts a new Play, so PlayerPrefs are cleared unless Play is given them.
 */
using StandIn;
using UnityEngine;
using Xunit;

public class RideTests
{
	static GameObject Bike => Play.Find("Bike0");
	static BikeControl Control => Play.Get<BikeControl>("Bike0");
	static float Kmh(GameObject go) => go.rigidbody.velocity.magnitude * 3.6f;
	static float Z(string name) => Play.Find(name).transform.position.z;

	[Fact]
	public void TheChosenBikeRidesAtAHeldSpeedFollowedByBothCameras()
	{
		// Bike_Num 1 activates Bike1 and leaves Bike0 inactive.
		var play = new Play("Mountains", ("Bike_Num", 1));
		GameObject bike = Play.Find("Bike1");
		Assert.True(bike.activeInHierarchy);
		Assert.False(Play.Find("Bike0").activeInHierarchy);
		// The front wheel mesh's rotation is kept so the test can see that it turns while riding.
		Transform mesh = Play.Get<wheelspin>("FrontWheel").wheelTransform;
		Quaternion turned = mesh.rotation;
		string shown = play.Run("wait 5", "show");
		Assert.InRange(Kmh(bike), 139, 142);
		Assert.Contains("Label meeter_ \"140 km/h \\n  1 km\"", shown);
		Assert.NotEqual(turned, mesh.rotation);
		// The main camera stays within 6 units behind the bike.
		Assert.InRange(Z("MainCamera"), Z("Bike1") - 6, Z("Bike1"));
		Assert.Same(bike.transform, Play.Get<SmoothFollow_Cam2>("Camera2").target);
		// The high score is the bike's z divided by 200.
		Assert.Equal(Z("Bike1") / 200, PlayerPrefs.GetFloat("HighScore"), 2);
		// The mountains stay 1500 units ahead of the bike.
		Assert.Equal(Z("Bike1") + 1500, Z("Mountains"), 1);
		Assert.Equal(0, Engine.scene.FindAll(g => g.name == "Boost").Count);
		play.Run("wait 57");
		Assert.InRange(Kmh(bike), 139, 142);
		// After 62 s the two road pieces sit at 3992 and 1996 in z.
		Assert.Equal(3992, Z("Road0"));
		Assert.Equal(1996, Z("Road1"));
	}

	[Fact]
	public void TiltSteersAndLeansWithinTheRoad()
	{
		var play = new Play("Mountains");
		// A tilt of 0.5 for one second moves the bike to x = 14.7 and leans it 30 degrees.
		play.Run("wait 3", "tilt 0.5 0 0", "wait 1");
		Assert.Equal(14.7f, Bike.transform.position.x);
		Assert.Equal(30, Bike.transform.eulerAngles.z, 0);
		// The opposite tilt brings it back to x = 0.05 and leans it to 330 degrees, which is -30.
		play.Run("tilt -0.5 0 0", "wait 1");
		Assert.Equal(0.05f, Bike.transform.position.x);
		Assert.Equal(330, Bike.transform.eulerAngles.z, 0);
	}

	[Fact]
	public void ShowhelpTogglesTheHelpPicturesWhileHelpIsUnset()
	{
		var play = new Play("Mountains");
		// Showhelp draws both help pictures, and a second showhelp hides them.
		string help = play.Run("wait 0.1", "send Bike0 showhelp", "wait 0.1", "show");
		Assert.Contains("DrawTexture help_ ", help);
		Assert.Contains("DrawTexture help_1 ", help);
		Assert.DoesNotContain("DrawTexture help_", play.Run("send Bike0 showhelp", "wait 0.1", "show"));
		// Once Help is 1, showhelp no longer shows them.
		PlayerPrefs.SetInt("Help", 1);
		Assert.DoesNotContain("DrawTexture help_", play.Run("send Bike0 showhelp", "wait 0.1", "show"));
	}

	[Fact]
	public void TheHighScoreOnlyRises()
	{
		PlayerPrefs.SetFloat("HighScore", 0);
		var play = new Play("Mountains");
		// A stored 5 is not lowered by the shorter ride.
		PlayerPrefs.SetFloat("HighScore", 5);
		play.Run("wait 5");
		Assert.Equal(5, PlayerPrefs.GetFloat("HighScore"));
	}

	[Fact]
	public void NitroTakesTheBikeTo220WhileBoostLastsThenBackTo140()
	{
		var play = new Play("Mountains");
		Assert.Contains("Button boost_btn \"35%\"", play.Run("wait 3", "show"));
		// Two seconds of nitro take the bike to about 220 km/h and use 20 of the 35 boost.
		string nitro = play.Run("hold 490 730", "wait 2", "show");
		Assert.InRange(Kmh(Bike), 210, 222);
		Assert.Contains("Button boost_btn \"15%\"", nitro);
		Assert.Contains("playing NitroSound", nitro);
		Assert.True(Control.nos_[0].activeInHierarchy);
		Assert.Equal("Nitro", Control.anim.state);
		// Two seconds later the boost is spent and the flame is off; after four more the speed is
		// back to 140.
		play.Run("wait 2");
		Assert.False(Control.nos_[0].activeInHierarchy);
		play.Run("wait 4");
		Assert.InRange(Kmh(Bike), 139, 142);
		// With the boost refilled to 80, the second nitro hold lights nos_[1], and releasing turns
		// it off and sets speed_ back to 140.
		Control.boost_amoutn = 80;
		play.Run("wait 1", "release", "wait 1", "hold 490 730", "wait 1");
		Assert.True(Control.nos_[1].activeInHierarchy);
		play.Run("release", "wait 0.1");
		Assert.False(Control.nos_[1].activeInHierarchy);
		Assert.Equal(140, Control.speed_);
	}

	[Fact]
	public void BoostPickupsAdd35UpTo100()
	{
		var play = new Play("Mountains");
		// A pickup adds 35 to 80, which is capped at 100.
		Control.boost_amoutn = 80;
		play.Run("wait 3");
		Assert.Equal(100, Control.boost_amoutn);
	}

	/// <summary>Runs frames until the bike's animator enters or leaves the stunt; returns the special it entered with.</summary>
	static int UntilStunt(Play play, bool enter)
	{
		// The special is read before each frame, so the value returned is the one from the frame
		// before the animator entered Action; after 300 frames of 0.016 s the assert fails instead
		// of looping on.
		int special = Control.anim.GetInteger("special");
		for (int frame = 0; frame < 300 && (Control.anim.state == "Action") != enter; frame++)
		{
			special = Control.anim.GetInteger("special");
			play.Run("wait 0.016");
		}
		Assert.Equal(enter, Control.anim.state == "Action");
		return special;
	}

	[Fact]
	public void EachStuntInTurnPays10Once()
	{
		var play = new Play("Mountains");
		// A short tap does one stunt that pays 10, and the animator then returns to its Blend
		// Tree.
		play.Run("wait 1.3", "hold 80 710", "wait 0.05", "release", "wait 4");
		Assert.Equal(10, PlayerPrefs.GetInt("Cash"));
		Assert.Equal("Blend Tree", Control.anim.state);
		// Holding keeps stunts coming; the specials run 2, 3, 4, 1, 2, and each stunt pays 10
		// within 0.1 s of starting.
		play.Run("hold 80 710");
		for (int stunt = 1; stunt <= 5; stunt++)
		{
			int cash = PlayerPrefs.GetInt("Cash");
			Assert.Equal(stunt % 4 + 1, UntilStunt(play, true));
			play.Run("wait 0.1");
			Assert.Equal(cash + 10, PlayerPrefs.GetInt("Cash"));
			UntilStunt(play, false);
		}
	}

	[Fact]
	public void PassingACarLateInAStuntPays15()
	{
		var play = new Play("Mountains");
		// By 10.7 s the stunts have paid 30 and Car1 is still ahead.
		play.Run("wait 2.7", "hold 80 710", "wait 8");
		Assert.Equal(30, PlayerPrefs.GetInt("Cash"));
		Assert.True(Z("Car1") > Z("Bike0"));
		// Passing Car1 in the next 1.2 s adds 15.
		play.Run("wait 1.2");
		Assert.True(Z("Car1") < Z("Bike0"));
		Assert.Equal(45, PlayerPrefs.GetInt("Cash"));
	}
}
