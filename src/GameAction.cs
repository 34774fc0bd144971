/*
 * Holds the colliders and pickable items of one step; InitActionData, called when the step becomes
 * current, enables all of them.
 */
using UnityEngine;

public class GameAction : MonoBehaviour 
{
	public PickableItem[] pickableItems;
	public BoxCollider[] relatedObjects;

	public virtual void Start () 
	{
	
	}
	
	void Update () 
	{
	
	}

	public void InitActionData()
	{
		foreach(BoxCollider c in relatedObjects)
		{
			c.enabled = true;
		}

		foreach (PickableItem item in pickableItems) 
		{
			item.active = true;
		}
	}
}
