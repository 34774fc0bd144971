/*
 * When clicked, plays every clip in sounds through SoundPlayer by name; with playOneTime set,
 * later clicks do nothing. Start logs an error if no SoundPlayer instance exists.
 */
using UnityEngine;

public class PlaySound : MonoBehaviour 
{
	public AudioClip[] sounds;

	SoundPlayer soundPlayer;
	bool played;
	public bool playOneTime = true;

	void Start () 
	{
		soundPlayer = SoundPlayer.Instance;
		
		if(!soundPlayer)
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
		if(sounds.Length > 0 && soundPlayer)
		{
			foreach(AudioClip clip in sounds)
			{
				soundPlayer.PlaySound(clip.name);
			}

		}

		if(playOneTime)
		{
			played = true;
		}
	}

}
