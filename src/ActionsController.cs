/*
 * Walks a sequence of GameAction objects: NextAction hides the current one, advances actionIndex,
 * then shows and initialises the next. Awake gathers pickable items from children.
 */
using UnityEngine;

public class ActionsController : MonoBehaviour 
{
	public GameAction[] gameActions;
	public PickableItem[] pickableItems;
	public int actionIndex;

	void Awake()
	{
		SearchPickableItems();
	}

	void Start () 
	{
	
	}

	void Update () 
	{
	
	}

	void SearchPickableItems()
	{
		// The true argument also finds items on inactive children.
		pickableItems = GetComponentsInChildren<PickableItem>(true);
	}

	public void NextAction()
	{
		gameActions[actionIndex].gameObject.SetActive(false);

		actionIndex++;

		gameActions[actionIndex].gameObject.SetActive(true);

		gameActions[actionIndex].InitActionData();
	}

	
}
