/*
 * On click, opens the URL stored in andoidURL.
 */
using UnityEngine;

public class OpenUrl : MonoBehaviour 
{
	public string andoidURL;
	public string iosURL;
	public string wp8URL;

	void OnClick()
	{
		Application.OpenURL(andoidURL);
	}
}
