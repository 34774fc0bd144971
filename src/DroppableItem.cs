using UnityEngine;

/// <summary>
/// Inventory item the player drags from the inventory onto a DropContainer.
/// </summary>
public class DroppableItem : UIDragDropItem 
{
	public Items item;

	protected override void OnDragDropRelease(GameObject surface) 
	{
		if(surface != null)
		{
			// Destroy the dropped item, except Item2 released outside the lock
			if(!(item == Items.Item2 && surface.name != "Lock"))
			{
				NGUITools.Destroy(gameObject);
			}

		}
		
		// The base handler still runs for items just destroyed so NGUI finishes its drag cleanup.
		base.OnDragDropRelease(surface);
	}
}
