/*
 * Two-state button image. Start takes startingState, forcing false when the global audio volume is
 * 0, and each click flips State and swaps the button's normal sprite between the two names.
 */
using UnityEngine;

public class ToggleImage : MonoBehaviour 
{
	public string trueSpriteName;
	public string falseSpriteName;

	public UIButton button;
	
	public bool State
	{
		get;
		private set;
	}

	public bool startingState = true;

	void Start ()
	{
		State = startingState;

		// If volume is muted on start set false toggle
		if(AudioListener.volume == 0)
		{
			State = false;
		}

		if(State)
		{
			button.normalSprite = trueSpriteName;
		}
		else
		{
			button.normalSprite = falseSpriteName;
		}
	}

	public void OnClick()
	{
		State = !State;

		if(State)
		{
			button.normalSprite = trueSpriteName;
		}
		else
		{
			button.normalSprite = falseSpriteName;
		}
	}
}
