using UnityEngine;

/// <summary>
/// Plays all listed clips on click; with playOneTime set it plays only on the first click.
/// </summary>
public class PlaySound : MonoBehaviour 
{
	public AudioClip[] sounds;

	SoundPlayer ac;
	bool played;
	public bool playOneTime = true;

	void Start () 
	{
		ac = SoundPlayer.Instance;
		
		if(!ac)
		{
			Debug.LogError("Audio controller not instantiated!");
		}
	}

	void OnClick()
	{
		if(!played)
		{
			PlaySounds();
		}
	}

	void PlaySounds()
	{
		if(sounds.Length > 0 && ac)
		{
			foreach(AudioClip clip in sounds)
			{
				ac.PlaySound(clip.name);
			}

		}

		if(playOneTime)
		{
			played = true;
		}
	}

}
