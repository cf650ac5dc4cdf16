/*
 * Drives the BikeSelect and LevelSelect scenes by tapping screen points and sending messages,
 * checking which bike is chosen, how buying spends cash and unlocks a bike, where the display
 * bikes and scenery move, and which scene loads. X reads an object's current x position by name.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GarageTests
{
	static float X(string name) => Play.Find(name).transform.position.x;

	[Fact]
	public void ArrowsBrowseTheBikesAndSlideThemToTheCentre()
	{
		var play = new Play("BikeSelect");
		string first = play.Run("wait 4", "show");
		// On the first bike there is no left arrow.
		Assert.DoesNotContain("Button left_", first);
		// The bike being shown is centred at x = 0.4.
		Assert.Equal(0.4f, X("DisplayBike0"), 2);
		PlayerPrefs.SetInt("Text", 1);
		play.Run("wait 0.1", "tap 1190 410", "wait 2");
		Assert.Equal(1, PlayerPrefs.GetInt("Bike_Num"));
		Assert.InRange(X("DisplayBike1"), 0.5f, 9.9f);
		// With the Text pref set to 1, the locked message is empty.
		Assert.Equal("", Play.Get<Text>("LockedText").text);
		// After a second right tap, bike 2 is centred, bike 1 has slid out to x = -10, bike 2 is
		// drawn as locked, and the right arrow is gone.
		string last = play.Run("wait 2", "tap 1190 410", "wait 4", "show");
		Assert.Equal(0.4f, X("DisplayBike2"), 2);
		Assert.Equal(-10, X("DisplayBike1"), 2);
		Assert.Contains("DrawTexture title_locked2", last);
		Assert.DoesNotContain("Button right_", last);
		// The left arrow steps back to bike 1.
		play.Run("tap 80 410");
		Assert.Equal(1, PlayerPrefs.GetInt("Bike_Num"));
	}

	[Fact]
	public void BuyingTakesThePriceOrSaysThereIsNotEnough()
	{
		var play = new Play("BikeSelect", ("Cash", 150));
		// Cash is lowered to 99 after the scene starts, below the price of bike 1.
		PlayerPrefs.SetInt("Cash", 99);
		// The tap at 615 750 tries to buy bike 1; with 99 it fails with a message and a buzz and
		// spends nothing.
		string poor = play.Run("tap 1190 410", "tap 615 750", "show");
		Assert.Contains("Text LockedText: \"Not Enough Points To Get New Ones!\"", poor);
		Assert.Contains("playing BikeSelect: buzz_", poor);
		Assert.Equal(99, PlayerPrefs.GetInt("Cash"));
		// Moving away clears the message.
		Assert.Contains("Text LockedText: \"\"", play.Run("tap 80 410", "show"));
		PlayerPrefs.SetInt("Cash", 150);
		string bought = play.Run("tap 1190 410", "tap 615 750", "show");
		// With 150 the purchase takes 100, leaving 50, and stores BikeLock1 = 1, so bike 1 then
		// shows as unlocked with a play button.
		Assert.Equal(50, PlayerPrefs.GetInt("Cash"));
		Assert.Equal(1, PlayerPrefs.GetInt("BikeLock1"));
		Assert.Contains("Button play_", bought);
		Assert.Contains("DrawTexture title_unlocked1", bought);
	}

	[Fact]
	public void PlayLoadsTheMountainsAndBackOrEscapeTheMenu()
	{
		var play = new Play("BikeSelect");
		string loading = play.Run("tap 615 750", "show");
		Assert.Contains("DrawTexture loading_", loading);
		// The next scene loads between 0.4 and 0.5 s after the play tap.
		Assert.DoesNotContain("scene", play.Run("wait 0.4"));
		Assert.Contains("scene Mountains", play.Run("wait 0.1"));
		play = new Play("BikeSelect");
		// Both the back tap and Escape return to the main menu.
		Assert.Contains("scene MainMenu", play.Run("tap 80 760", "wait 0.5"));
		play = new Play("BikeSelect");
		Assert.Contains("scene MainMenu", play.Run("key Escape", "wait 0.5"));
	}

	[Fact]
	public void GarageRoadsScrollLeftAndLoop()
	{
		var play = new Play("BikeSelect");
		play.Run("wait 5");
		Assert.InRange(X("Road0"), -201, -200);
		Assert.InRange(X("Bg1"), 11.5f, 12);
		play.Run("wait 2");
		// After two more seconds Road0 has jumped from near -200 to far on the right, so the roads
		// loop as they scroll.
		Assert.InRange(X("Road0"), 250, 352.77f);
		Assert.InRange(X("Bg0"), 100, 124);
	}

	[Fact]
	public void EachLevelButtonFillsTheSliderAndLoadsItsLevel()
	{
		foreach (var (button, scene) in new[] { ("LoadScene1", "GamePlay"), ("LoadScene2", "GamePlay 1"), ("LoadScene3", "GamePlay 2") })
		{
			var play = new Play("LevelSelect");
			// The slider starts at 0 and hidden.
			Assert.Contains("Slider Slider: 0 (hidden)", play.Run("show"));
			string filling = play.Run("send LevelSelect " + button, "wait 10", "show");
			// After 10 s the slider reads 30 and no scene has loaded yet.
			Assert.Contains("Slider Slider: 30", filling);
			Assert.DoesNotContain("scene", filling);
			// The trailing newline makes the scene name match exactly, so "GamePlay" does not also
			// match "GamePlay 1".
			Assert.Contains("scene " + scene + "\n", play.Run("wait 16.7"));
		}
	}
}
