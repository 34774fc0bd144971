/*
 * Drives the menu through GameTest's Run commands and direct calls, then checks the shared engine
 * state each action leaves: the sound button sprite, AudioListener.volume, Time.timeScale, which
 * panels are active and the text Run returns. Several tests chain steps, reload a scene with
 * Example.Load or wait in game time, so the order of commands inside a test matters.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	/// <summary>
	/// The button is looked up by name on each call, so after a scene reload this reads the new
	/// instance.
	/// </summary>
	static string SoundButtonSprite()
	{
		return GameObject.Find("SoundButton").GetComponent<UIButton>().normalSprite;
	}

	[Fact]
	public void MutingIsSavedAndTheGameRestartsMuted()
	{
		Run("click SoundButton", "call Menu MuteSound");
		Assert.Equal("sound_off", SoundButtonSprite());
		Assert.Equal(0, AudioListener.volume);
		Assert.Contains("AudioMute=0", File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt")));

		// Reloading the game scene checks that the mute outlasts a restart and is not kept only
		// for the current session.
		Example.Load("game");
		Assert.Equal(0, AudioListener.volume);
		Assert.Equal("sound_off", SoundButtonSprite());
	}

	[Fact]
	public void PauseStopsTimeAndTimersUntilResumed()
	{
		// The x-ray scan is started before the pause, and the three-second wait happens while
		// paused, so the scan is expected to have started but not finished until play resumes.
		Run("call GameUI OpenXRay", "call GameUI ToggleStartXray", "call Menu ShowGameMenu", "wait 3");
		Assert.True(Menu.Instance.gameMenu.activeSelf);
		Assert.Equal(0, Time.timeScale);
		// Pausing turns the volume down to 0.3 rather than silencing the game.
		Assert.Equal(0.3f, AudioListener.volume);
		Assert.True(UI.xrayStart);

		Run("call Menu CloseGameMenu", "wait 3");
		Assert.False(Menu.Instance.gameMenu.activeSelf);
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(1, AudioListener.volume);
		Assert.True(UI.xrayDone);
	}

	[Fact]
	public void PauseKeepsAMutedGameSilent()
	{
		// Because mute comes first, the pause's 0.3 volume must not override it.
		Run("call Menu MuteSound", "call Menu ShowGameMenu");
		Assert.Equal(0, AudioListener.volume);
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void EndMenusShowFromTheNextFrame(bool win)
	{
		GameObject panel = win ? Menu.Instance.winMenu : Menu.Instance.looseMenu;
		if(win)
		{
			Menu.Instance.Win();
		}
		else
		{
			Menu.Instance.GameOver();
		}
		// Win and GameOver leave the panel hidden on the frame they are called.
		Assert.False(panel.activeSelf);

		// "wait 0" advances one frame without game time, which is enough for the panel to appear.
		Run("wait 0");
		Assert.True(panel.activeSelf);
		Assert.Equal(0, Time.timeScale);
		Assert.True(SoundPlayer.Instance.loopSoundSource.mute);
		Assert.False(Menu.Instance.gameMenuButton.activeSelf);
	}

	[Fact]
	public void QuitEndsTheGame()
	{
		Run("call Menu QuitGame");
		Assert.True(Application.hasQuit);
	}

	[Fact]
	public void RateButtonOpensTheAndroidAddress()
	{
		Assert.Contains("open url: market://details?id=com.example.doctor", Run("click RateButton"));
	}

	[Fact]
	public void CloseButtonHidesItsPanel()
	{
		Run("click CloseButton");
		Assert.Null(GameObject.Find("Panel"));
	}

	[Fact]
	public void ButtonSoundPlaysOnlyTheFirstTime()
	{
		Assert.Contains("sound: click", Run("click ClickButton", "wait 0.1"));
		// A second click on the same button logs no click sound.
		Assert.DoesNotContain("sound: click", Run("click ClickButton"));
	}
}
