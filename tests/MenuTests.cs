/*
 * Drives the MainMenu scene by tapping screen points and pressing keys, checking the music toggle,
 * the help panel with its ad, the quit popup, the loading bar and the ad codes. Results are read
 * from the printed output and from PlayerPrefs.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void SoundButtonMutesAndRestoresTheMusic()
	{
		var play = new Play("MainMenu");
		Assert.Contains("playing Music", play.Run("show"));
		// The first tap on the sound button stops the music and stores Sound = 1.
		Assert.DoesNotContain("playing Music", play.Run("tap 1180 50", "show"));
		Assert.Equal(1, PlayerPrefs.GetInt("Sound"));
		// A second tap restores the music and stores Sound = 0.
		string after = play.Run("tap 1180 50", "show");
		Assert.Contains("playing Music", after);
		Assert.Contains("Button Sound_ ", after);
		Assert.Equal(0, PlayerPrefs.GetInt("Sound"));
	}

	[Fact]
	public void HelpPanelOpensAndItsBackButtonCloses()
	{
		var play = new Play("MainMenu");
		// Opening help also shows an interstitial ad.
		string help = play.Run("tap 300 750", "show");
		Assert.Contains("DrawTexture hp", help);
		Assert.Contains("AdsManager: interstitial ad", help);
		string back = play.Run("tap 630 370", "show");
		Assert.DoesNotContain("DrawTexture hp", back);
		Assert.Contains("Button play_", back);
	}

	[Fact]
	public void QuitPopupClosesOnNoAndQuitsOnYes()
	{
		var play = new Play("MainMenu");
		// The tap at 930 750 opens the quit popup, 1080 750 closes it and Escape reopens it.
		Assert.Contains("Button yes_", play.Run("tap 930 750", "show"));
		Assert.DoesNotContain("Button yes_", play.Run("tap 1080 750", "show"));
		Assert.Contains("Button yes_", play.Run("key Escape", "show"));
		PlayerPrefs.SetInt("Cash", 7);
		// Yes ends the run and saves the prefs file, where each entry is written as key, type and
		// value separated by tabs.
		play.Run("tap 850 750");
		Assert.True(play.Done);
		Assert.Contains("Cash\tint\t7", System.IO.File.ReadAllText(PlayerPrefs.path));
	}

	[Fact]
	public void PlayFillsTheLoadingBarThenLoadsTheBikeSelect()
	{
		var play = new Play("MainMenu");
		// Halfway through loading the progress bar is drawn and the play button is hidden.
		string half = play.Run("tap 615 750", "wait 2.5", "show");
		Assert.Contains("Box p1_progressBarFull", half);
		Assert.DoesNotContain("Button play_", half);
		Assert.Contains("scene BikeSelect", play.Run("wait 2.6"));
	}

	[Fact]
	public void EachAdCodeReachesItsAdOnceAndOthersShowNothing()
	{
		var play = new Play("MainMenu");
		// All codes share one Play; each code is handled within a second, its ad appears exactly
		// once, and the pref goes back to 0 before the next code is set.
		foreach (var (code, ad) in new[] { (1, "banner"), (2, "video"), (3, "interstitial"), (4, "Unity or AdMob"), (5, "interstitial") })
		{
			PlayerPrefs.SetInt("ads", code);
			string shown = play.Run("wait 1");
			Assert.Single(System.Text.RegularExpressions.Regex.Matches(shown, "AdsManager: " + ad));
			Assert.Equal(0, PlayerPrefs.GetInt("ads"));
		}
		PlayerPrefs.SetInt("ads", 9);
		// Code 9 is an unknown code and prints "Nothing to show".
		Assert.Contains("Nothing to show", play.Run("wait 0.1"));
	}
}
