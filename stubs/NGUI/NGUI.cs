// Stand-in for NGUI, the interface library: only the widgets and calls that the game uses. Nothing is
// drawn; a sprite is its name.
using UnityEngine;

public class UIButton : MonoBehaviour
{
	public string normalSprite;
}

public class UISprite : MonoBehaviour
{
	public string spriteName;
}

public class UI2DSprite : MonoBehaviour
{
	public Sprite sprite2D;
}

public class UILabel : MonoBehaviour
{
}

public class UIPlayTween : MonoBehaviour
{
	public void Play(bool forward)
	{
		Debug.Log("tween: " + name + (forward ? " forward" : " back"));
	}
}

public class UIGrid : MonoBehaviour
{
	public float cellWidth = 200;

	/// <summary>
	/// Lays the active children out in a row, in order.
	/// </summary>
	public void Reposition()
	{
		int i = 0;
		foreach(Transform child in transform)
		{
			if(child.gameObject.activeSelf)
			{
				child.localPosition = new Vector3(cellWidth * i++, 0, 0);
			}
		}
	}
}

public static class NGUITools
{
	/// <summary>
	/// Takes the object out of its parent, then destroys it.
	/// </summary>
	public static void Destroy(Object obj)
	{
		if(obj is GameObject)
		{
			((GameObject)obj).transform.parent = null;
		}
		Object.Destroy(obj);
	}
}

public class UIDragDropItem : MonoBehaviour
{
	UIGrid grid;

	void Start()
	{
		grid = transform.parent ? transform.parent.GetComponent<UIGrid>() : null;
	}

	/// <summary>
	/// Lays out again the grid that the item came from.
	/// </summary>
	protected virtual void OnDragDropRelease(GameObject surface)
	{
		if(grid)
		{
			grid.Reposition();
		}
	}
}
