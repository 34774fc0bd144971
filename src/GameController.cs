/*
 * Publishes itself as the static Instance in Awake and caches the UI and settings singletons in
 * Start, since those register themselves in Awake.
 */
using UnityEngine;

public class GameController : MonoBehaviour 
{
	public static GameController Instance;

	public bool gameStart;

	// Scripts // 
	GameUIController uiController;
	GameSettings gameSettings;
	
	void Awake()
	{
		Instance = this;
	}
	
	void Start () 
	{
		uiController = GameUIController.Instance;
		gameSettings = GameSettings.Instance;
	
	}
	
	void Update () 
	{
	
	}
}
