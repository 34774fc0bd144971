using UnityEngine;

/// <summary>
/// Sits on the level-select screen; ShowLevelSelect shows it again when a level closes.
/// </summary>
public class SelectLevel : MonoBehaviour 
{
	public static SelectLevel Instance;

	void Awake()
	{
		Instance = this;
	}

	public void ShowLevelSelect()
	{
		gameObject.SetActive(true);
	}
}
