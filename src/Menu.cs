/*
 * Drives the pause, win and lose menus and the global mute. Awake restores the mute setting from
 * PlayerPrefs, resets the time scale, and picks the state from the loaded scene name. In game-menu
 * mode, Update opens the win or lose menu every frame while the state calls for it, and lowers
 * volume to 0.3 outside the Game state unless sound is muted. Win and GameOver only set the state.
 */
using UnityEngine;

public enum MenuType
{
	GameMenu,
	MainMenu
}

public enum MenuState
{
	Game,
	MainMenu,
	PauseGame,
	WinMenu,
	LooseMenu
}

public class Menu : MonoBehaviour 
{
	public static Menu Instance;
	public MenuType menuType;
	public MenuState state;

	public GameObject gameMenuButton;
	public GameObject gameMenu;
	public GameObject winMenu;
	public GameObject looseMenu;

	public bool muteSoundsOnEnd = true;

	private bool audioMuted;
	
	/// <summary>
	/// Being an int, this value can only be whole: 0 freezes time at the end, 1 keeps normal speed.
	/// </summary>
	[Range(0f,1f)]
	public int endGameTimeScale;

	int audioVol = 1;

	void Awake()
	{
		Instance = this;

		// The default of 1 applies when the key is missing, so the first launch starts unmuted.
		audioVol = PlayerPrefs.GetInt("AudioMute", 1);
		AudioListener.volume = audioVol;

		if(audioVol == 0)
		{
			audioMuted = true;
		}
		else
		{
			audioMuted = false;
		}

		Time.timeScale = 1;

		if(Application.loadedLevelName == "game")
		{
			state = MenuState.Game;
		}
		else
		if(Application.loadedLevelName == "menu")
		{
			state = MenuState.MainMenu;
		}

		Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}


	void Start()
	{

	}

	void Update()
	{
		if(menuType == MenuType.GameMenu)
		{
			switch(state)
			{
				case MenuState.WinMenu:
					// This runs every frame while the state stays WinMenu, so the time scale, mute
					// and button state are applied again each frame.
					ShowWinMenu();
				break;
				case MenuState.LooseMenu:
					ShowLooseMenu();
				break;
				case MenuState.PauseGame:
				
				break;

				case MenuState.Game:
					
				break;
			}


			if(!audioMuted)
			{
				if(state == MenuState.Game)
				{
					AudioListener.volume = audioVol;
				}
				else
				{
					AudioListener.volume = 0.3f;
				}
			}
		}
	}

	public void MuteSound()
	{
		audioMuted = !audioMuted;
		// Muting from an unmuted state stores 0 under "AudioMute", which Awake reads on the next
		// load.
		audioVol = (audioMuted)? 0 : 1;
		AudioListener.volume = audioVol;
		PlayerPrefs.SetInt("AudioMute", audioVol);
		PlayerPrefs.Save();
	}

	public void QuitGame()
	{
		Application.Quit();
	}

	public void ShowGameMenu()
	{
		state = MenuState.PauseGame;
		Time.timeScale = 0.0f;
		gameMenu.SetActive(true);
	}

	private void ShowWinMenu()
	{
		Time.timeScale = endGameTimeScale;
		winMenu.SetActive(true);

		SoundPlayer.Instance.MuteSounds(muteSoundsOnEnd);

		gameMenuButton.SetActive(false);
	}

	private void ShowLooseMenu()
	{
		Time.timeScale = endGameTimeScale;
		looseMenu.SetActive(true);

		SoundPlayer.Instance.MuteSounds(muteSoundsOnEnd);

		gameMenuButton.SetActive(false);
	}

	void CloseAllMenu()
	{
		winMenu.SetActive(false);
		looseMenu.SetActive(false);
		gameMenu.SetActive(false);
		Time.timeScale = 1.0f;
	}

	// Button on click //
	public void CloseGameMenu()
	{
		state = MenuState.Game;
		Time.timeScale = 1.0f;
		gameMenu.SetActive(false);
		gameMenuButton.SetActive(true);
	}

	public void GameOver()
	{
		state = MenuState.LooseMenu;
	}

	public void Win()
	{
		state = MenuState.WinMenu;
	}

}
