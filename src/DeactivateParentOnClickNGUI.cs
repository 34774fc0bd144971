/*
 * On click, hides the parent object, which Awake takes from the transform and which replaces any
 * inspector value.
 */
using UnityEngine;

[RequireComponent(typeof(UIButton))]
public class DeactivateParentOnClickNGUI : MonoBehaviour 
{
	public GameObject parent;

	void Awake()
	{
		parent = this.transform.parent.gameObject;
	}

	void OnClick()
	{
		parent.SetActive(false);
	}

}
