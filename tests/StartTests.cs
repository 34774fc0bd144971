/*
 * Checks start-up: the game scene's singletons exist, and loading the menu scene resets timeScale
 * and sleepTimeout. It also checks that GameSettings stays a single instance across a load and
 * that Helper.SecondsToTime splits seconds into parts.
 */
using UnityEngine;
using Xunit;

public class StartTests : GameTest
{
	[Fact]
	public void ScenesWakeWithTimeRunningAndTheScreenAwake()
	{
		Assert.True(GameController.Instance && UI && SoundPlayer.Instance && GameSettings.Instance && AdMob.Instance && SelectLevel.Instance);
		Assert.Equal(MenuState.Game, Menu.Instance.state);

		// Both values are set wrong before the load, so the asserts show that the menu scene
		// resets them.
		Screen.sleepTimeout = 0;
		Time.timeScale = 0;
		Example.Load("menu");
		Assert.Equal(MenuState.MainMenu, Menu.Instance.state);
		Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void SettingsLiveAcrossLoadsAndReachTheAds()
	{
		GameSettings settings = GameSettings.Instance;
		Example.Load("game");
		Assert.Same(settings, GameSettings.Instance);
		// Exactly one GameSettings remains after the reload, so no second copy lives alongside it.
		Assert.Single(Object.FindObjectsOfType(typeof(GameSettings)));

		string output = Run("call Settings ReloadNormalBanner", "call Settings ShowInterstitialBanner", "call Settings DeactivateCollider Lock");
		Assert.Contains("no banner shown", output);
		Assert.Contains("no interstitial shown", output);
		Assert.False(GameObject.Find("Lock").collider.enabled);
	}

	[Fact]
	public void SecondsToTimeGivesMinutesSecondsAndFraction()
	{
		// 75.5 seconds splits into 1 minute, 15 seconds and 0.5 left over, which are passed to the
		// given format.
		Assert.Equal(string.Format("{0}|{1}|{2}", 1, 15, 0.5f), Helper.SecondsToTime(75.5f, "{0}|{1}|{2}"));
	}
}
