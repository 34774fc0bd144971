/*
 * Drop target that walks through a list of expected items. index marks the current step in
 * dropItem, and a matching drop, or a click on an Items.None step, plays that step's sound and
 * shows the next sprite. Finishing the last step by a drop can turn off the collider or the object
 * and asks GameUIController for the reset button. ResetLevel rewinds to step 0. bpSprites needs
 * one more entry than dropItem.
 */
using UnityEngine;

public enum Items
{
	None,
	Item1,
	Item2,
	Item3
}

public enum OnDropAction
{
	None
}

public class DropContainer : MonoBehaviour 
{
	public UnityEngine.Sprite[] bpSprites;
	public Items[] dropItem;
	public AudioClip[] actionSounds;
	public int index;
	public OnDropAction onDropAction;
	UI2DSprite sprite;

	public UIPlayTween[] tweenScripts;
	public GameObject[] enableGameObjects;
	public AudioClip dropSound;

	public bool disableColliderAfterAction;

	public bool disableObjectAfterAction;

	bool showMenu;
	bool endGame;
	float winTimer = 2.0f;

	void Start()
	{
		sprite = GetComponent<UI2DSprite>();
		sprite.sprite2D = bpSprites[0];
	}

	/// <summary>
	/// Counts winTimer down from 2 seconds once showMenu is set, then shows the win menu or closes
	/// the level depending on endGame.
	/// </summary>
	void Update()
	{
		if(showMenu)
		{
			winTimer -= Time.deltaTime;
			if(winTimer <= 0)
			{
				winTimer = 2;
				showMenu = false;

				if(endGame)
				{
					GameUIController.Instance.ShowWinMenu();
				}
				else
				{
					GameUIController.Instance.CloseLevel();
				}
			}
		}
	}

	void OnDrop(GameObject go)
	{

		DroppableItem itemObject = go.GetComponent<DroppableItem>();

		// Cast drops
		if(itemObject != null && index < dropItem.Length && dropItem[index] != Items.None)
		{
			// Treatments are all correct
			if(itemObject.item == dropItem[index])
			{
				// Sprite index+1 is the state after this step; with three steps, the last correct
				// drop at index 2 shows bpSprites[3].
				sprite.sprite2D = bpSprites[index+1];

				SoundPlayer.Instance.PlaySound(actionSounds[index].name);

				// Last drop item in action
				if(index == dropItem.Length - 1)
				{
					if(disableColliderAfterAction)
					{
						collider.enabled = false;
					}

					if(disableObjectAfterAction)
					{
						gameObject.SetActive(false);
					}

					GameUIController.Instance.ShowResetButton();
				}
				else
				{
					// A correct drop that is not the last turns canShowColors off, so OpenXRay
					// does nothing until ResetGame sets it again.
					GameUIController.Instance.BlockShowColors();
				}				
				
				// The increment comes after the checks, so the last-step test above uses the index
				// from before this drop.
				index++;
			}
		}

	}

	void OnClick()
	{
		// Action for wait action
		if(index < dropItem.Length && dropItem[index] == Items.None)
		{

			// Play sound
			SoundPlayer.Instance.PlaySound(actionSounds[index].name);

			// The sound uses the step before the increment and the sprite uses the step after it,
			// matching the pairing in OnDrop.
			index++;
			sprite.sprite2D = bpSprites[index]; 
		}
	}

	public void ResetLevel()
	{
		// Only the collider is re-enabled; a container hidden by disableObjectAfterAction stays
		// inactive.
		collider.enabled = true;
		index = 0;
		sprite.sprite2D = bpSprites[0];
	}

	void PlayTween()
	{
		if(tweenScripts.Length > 0)
		{
			foreach(UIPlayTween tw in tweenScripts)
			{
				tw.Play(true);
			}
		}
	}

	void EnableGameObjects()
	{
		if(enableGameObjects.Length > 0)
		{
			foreach(GameObject g  in enableGameObjects)
			{
				g.SetActive(true);
			}
		}
	}

}
