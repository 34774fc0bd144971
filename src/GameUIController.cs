/*
 * Central level and x-ray UI state. The LoadLevel methods set currentIndex and store the level's
 * DropContainer in currentDC, which ResetGame and CloseLevel act on. OpenXRay, gated by
 * canShowColors, shows the board. ToggleStartXray starts a timer that Update advances; when the
 * timer reaches xrayTime, StopXray marks the scan done and GenerateNew picks a random currentIndex
 * for the SetSlot methods. SetWinMenu starts a second timer that shows the win menu two seconds
 * later.
 */
using UnityEngine;

public class GameUIController : MonoBehaviour 
{
	public static GameUIController Instance;

	public UILabel levelTimerLabel;
	public UILabel resultTimerLabel;
	public Transform inventoryContainer;
	public GameObject inventoryItemPrefab;
	public Sprite[] levelsDefaultSprites;
	public UI2DSprite[] patientsSprites;
	public GameObject[] levels;
	public GameObject[] hurtButtons;
	public Sprite[] patientSprites;
	public Sprite[] xrayPatientSprites;
	public Sprite defaultPatientSprite;
	public Sprite defaultXrayPatientSprite;
	public UI2DSprite patientSprite;
	public UI2DSprite xrayBoardSprite;
	public GameObject patient;
	public GameObject xrayBoard;
	public GameObject xray;
	public GameObject bed;

	public GameObject winMenu;
	public float xrayTime = 2.0f;

	public AudioClip xraySound;
	public AudioClip winSound;

	GameController gameController;

	/// <summary>
	/// Seconds elapsed in the current scan, reset to 0 once it reaches xrayTime.
	/// </summary>
	float xrayTimeTmp;

	public bool xrayStart;
	public bool xrayDone;

	public int currentIndex;

	public Sprite leftClearSprite;
	public Sprite rightClearSprite;
	public Sprite bothClearSprite;

	public bool leftClear;
	public bool rightClear;

	public GameObject backButton;
	public GameObject resetButton;

	/// <summary>
	/// Null until a LoadLevel method runs; ResetGame and CloseLevel dereference it.
	/// </summary>
	DropContainer currentDC;

	bool endGame;

	float winTimer = 2.0f;

	public bool canShowColors;

	void Awake()
	{
		Instance = this;
	}


	public Sprite[] slots1;
	public Sprite[] slots2;
	public Sprite[] slots3;
	public Sprite[] slots4;

	void Start () 
	{
		gameController = GameController.Instance;
	}

	void Update()
	{
		xrayTimer();

		WinTimer();
	}

	void WinTimer()
	{
		if(endGame)
		{
			winTimer -= Time.deltaTime;
			if(winTimer <= 0)
			{
				// Reset to 2 so the next SetWinMenu waits the full delay again.
				winTimer = 2.0f;
				endGame = false;
				ShowWinMenu();
			}
		}
	}

	public void SetWinMenu()
	{
		endGame = true;
	}

	public void OpenXRay()
	{
		if(canShowColors)
		{
			xrayBoard.SetActive(true);
		}
	}

	public void ToggleStartXray()
	{
		if(!xrayDone)
		{
			// The board's collider stays off while scanning, which blocks further clicks on it;
			// StopXray turns it back on.
			xrayBoard.collider.enabled = false;
			xrayStart = true;
			xray.SetActive(true);

			// Play sound
			SoundPlayer.Instance.PlaySound(xraySound.name);
		}
		else
		if(xrayDone)
		{
			// After a finished scan, clicking the board only hides it.
			xrayBoard.SetActive(false);
		}
	}

	public void StopXray()
	{
		xrayStart = false;
		xrayDone = true;
		xray.SetActive(false);
		xrayBoard.collider.enabled = true;
	}

	void xrayTimer()
	{
		if(xrayStart)
		{
			xrayTimeTmp += Time.deltaTime;

			if(xrayTimeTmp >= xrayTime)
			{
				xrayTimeTmp = 0.0f;
				StopXray();
				GenerateNew();
			}
		}
	}

	void GenerateNew()
	{
		// The int overload of Random.Range excludes the maximum, giving 0 to
		// patientSprites.Length-1. This replaces the index that LoadLevel set.
		currentIndex = Random.Range(0, patientSprites.Length);
	}

	public void ResetGame()
	{
		currentDC.ResetLevel();
		resetButton.SetActive(false);
		xrayStart = false;
		xrayDone = false;
		canShowColors = true;
		leftClear = false;
		rightClear = false;
		patientSprite.sprite2D = defaultPatientSprite;
		xrayBoard.SetActive(false);
		winMenu.SetActive(false);
	}

	public void LoadLevel(int index)
	{
		currentIndex = index;
		patientSprite.sprite2D = levelsDefaultSprites[currentIndex];
		patient.SetActive(false);
		levels[currentIndex].SetActive(true);
		currentDC = levels[currentIndex].GetComponent<DropContainer>();
	}

	/// <summary>
	/// LoadLevel1 and LoadLevel2 hide the bed and leave the patient visible, LoadLevel3 hides both,
	/// and LoadLevel(int) hides only the patient.
	/// </summary>
	public void LoadLevel1()
	{
		currentIndex = 0;
		bed.SetActive(false);
		levels[currentIndex].SetActive(true);
		currentDC = levels[currentIndex].GetComponent<DropContainer>();
	}
	
	public void LoadLevel2()
	{
		currentIndex = 1;
		bed.SetActive(false);
		levels[currentIndex].SetActive(true);
		currentDC = levels[currentIndex].GetComponent<DropContainer>();
	}
	
	public void LoadLevel3()
	{
		currentIndex = 2;
		patient.SetActive(false);
		bed.SetActive(false);
		levels[currentIndex].SetActive(true);
		currentDC = levels[currentIndex].GetComponent<DropContainer>();
	}

	public void CloseLevel()
	{
		ResetGame();
		currentDC.ResetLevel();
		// A finished x-ray scan moves currentIndex to a patient, so the loaded level is currentDC's.
		int level = System.Array.IndexOf(levels, currentDC.gameObject);
		// hurtButtons must line up, entry for entry, with levels.
		levels[level].SetActive(false);
		hurtButtons[level].SetActive(false);
		patient.SetActive(true);
		SelectLevel.Instance.ShowLevelSelect();
	}

	public void ShowWinMenu()
	{
		winMenu.SetActive(true);

		SoundPlayer.Instance.PlaySound(winSound.name);
	}

	public void SetSlot1()
	{
		// The slots arrays and patientsSprites need an entry for each value currentIndex can take,
		// including each patient index GenerateNew can pick.
		patientsSprites[currentIndex].sprite2D = slots1[currentIndex];

		SoundPlayer.Instance.PlaySound(xraySound.name);
		xrayBoard.SetActive(false);

	}

	public void SetSlot2()
	{
		patientsSprites[currentIndex].sprite2D = slots2[currentIndex];

		SoundPlayer.Instance.PlaySound(xraySound.name);
		xrayBoard.SetActive(false);

	}

	public void SetSlot3()
	{
		patientsSprites[currentIndex].sprite2D = slots3[currentIndex];

		SoundPlayer.Instance.PlaySound(xraySound.name);
		xrayBoard.SetActive(false);

	}

	public void SetSlot4()
	{
		patientsSprites[currentIndex].sprite2D = slots4[currentIndex];

		SoundPlayer.Instance.PlaySound(xraySound.name);
		xrayBoard.SetActive(false);
	}

	public void ShowBackButton()
	{
		backButton.SetActive(true);
		xray.SetActive(false);
	}

	public void ShowResetButton()
	{
		resetButton.SetActive(true);
	}

	/// <summary>
	/// Called by DropContainer after a correct drop that is not the last; ResetGame sets the flag
	/// back to true.
	/// </summary>
	public void BlockShowColors()
	{
		canShowColors = false;
	}
}
