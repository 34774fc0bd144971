/*
 * Scene item that, while active, can be clicked once to move it into the inventory. Taking it
 * disables the item and its collider, plays pickSound, and instantiates the inventory prefab under
 * GameUIController's container, carrying this item's sprite name and Items value.
 * GameAction.InitActionData switches active on.
 */
using UnityEngine;

public class PickableItem : MonoBehaviour 
{
	public Items item;
	public bool active;
	public Sprite pickableObject;
	public AudioClip pickSound;

	Transform inventoryContainer;
	GameObject inventoryItemPrefab;

	bool clicked;

	void Start () 
	{
		Init();
	}
	
	void Update () 
	{
	
	}

	void Init()
	{
		inventoryContainer = GameUIController.Instance.inventoryContainer;
		inventoryItemPrefab = GameUIController.Instance.inventoryItemPrefab;
	}

	void OnClick()
	{
		// Check is active
		if(active && !clicked)
		{
			// Take item - instantiate object
			clicked = true;
			// 1.- Desactivar tomable
			// 2.- Genear item visual
			// 3.- Desactivar collider
			TakeItemToInventory();
		}
	}

	void TakeItemToInventory()
	{
		active = false;
		collider.enabled = false;


		// Play sound
		SoundPlayer.Instance.PlaySound(pickSound.name);

		// Generate visual obj
		GameObject newItem = Instantiate(inventoryItemPrefab) as GameObject;
		newItem.transform.parent = inventoryContainer;
		// Parenting keeps the world scale, so localScale is reset to fit the container's space.
		newItem.transform.localScale = Vector3.one;
		newItem.GetComponentInChildren<UISprite>().spriteName = pickableObject.name;
		newItem.GetComponentInChildren<DroppableItem>().item = item;
		inventoryContainer.GetComponent<UIGrid>().Reposition();
	}
}
