/*
 * Sound singleton that, in Awake, loads the clips under Resources/Sounds into a dictionary keyed
 * by name; every play call looks clips up there. One-shots share oneShotSoundsSource. A single
 * loop uses loopSoundSource, and each loop with a postfix gets its own child AudioSource kept in
 * loopObjectsList. Update counts down a delayed loop and then starts it.
 */
using UnityEngine;
using System.Collections.Generic;

[RequireComponent(typeof(AudioSource))]
public class SoundPlayer : MonoBehaviour 
{
	public static SoundPlayer Instance;

	// Music sources
	public AudioSource oneShotSoundsSource;
	public AudioSource loopSoundSource;
	public AudioSource[] sources; 

	/// <summary>
	/// Two clips with the same name in the folder would make Add throw in GetAllSounds.
	/// </summary>
	private Dictionary<string, AudioClip> sounds = new Dictionary<string, AudioClip>();
	SortedDictionary<string, GameObject> loopObjectsList = new SortedDictionary<string, GameObject>();

	bool isSoundMuted;
	
	float delayedLoopPlay;
	float delayedPlay;
	AudioClip delayedLoopClip;
	AudioClip delayedClip;

	/// <summary>
	/// Set when a delayed loop is scheduled. Update counts down only while this is set, and
	/// StopDelayedSound clears it to cancel the delay.
	/// </summary>
	bool canStop;

	void Awake()
	{
		Instance = this;
		GetAllSounds();
	}

	void Start () 
	{
	
	}
	
	void Update () 
	{
		if(delayedLoopPlay > 0 && canStop)
		{
			delayedLoopPlay -= Time.deltaTime;
			if(delayedLoopPlay <= 0)
			{
				delayedLoopPlay = 0;
				PlayLoopSound(delayedLoopClip);
			}
		}
	}

	void GetAllSounds()
	{
		Object[] sounds = Resources.LoadAll("Sounds");
		if(sounds.Length > 0)
		{
			foreach(Object elem in sounds)
			{
				// The cast assumes each loaded asset is an AudioClip; any other type throws.
				AudioClip sound = (AudioClip)elem;
				this.sounds.Add(sound.name, sound);
			}
		}
		else
		{
			Debug.LogWarning("Can't find sounds in dir _assets/Resources/Sounds_!");
		}
	}

	public void PlaySound(string clipName)
	{
		if(sounds.ContainsKey(clipName))
		{
			// A clip requested while another one-shot is playing is skipped, not queued.
			if(!oneShotSoundsSource.isPlaying)
			{
				oneShotSoundsSource.PlayOneShot(sounds[clipName]);
			}
		}
		else
		{
			Debug.LogWarning("Can't find audioclip with name : " + clipName);
		}
	}

	public void PlaySound(AudioClip clip)
	{
		if(clip)
		{
			if(sounds.ContainsKey(clip.name))
			{
				if(!oneShotSoundsSource.isPlaying)
				{
					oneShotSoundsSource.PlayOneShot(sounds[clip.name]);
				}
			}
			else
			{
				Debug.LogWarning("Can't find audioclip with name : " + clip.name);
			}
		}
		else
		{
			Debug.LogWarning("Audioclip not attached to script");
		}
	}

	public void PlayLoopSound(AudioClip clip, float delay = 0, string postfix = "")
	{
		if(clip)
		{
			if(sounds.ContainsKey(clip.name))
			{
				// For example, PlayLoopSound(clip, 3) only stores the clip, and Update starts it
				// on loopSoundSource about three seconds later, ignoring any postfix.
				if(delay == 0)
				{
					if(postfix == string.Empty)
					{
						// If a loop already plays, the new clip is ignored and does not replace
						// it.
						if(!loopSoundSource.isPlaying)
						{
							loopSoundSource.clip = sounds[clip.name];
							loopSoundSource.loop = true;
							loopSoundSource.Play();
							
						}
					}
					else
					if(!loopObjectsList.ContainsKey(postfix))
					{
						// A postfix already in use is ignored, so each key has at most one loop
						// object.
						CreateLoopObject(clip, postfix);
					}
				}
				else
				{
					delayedLoopPlay = delay;
					delayedLoopClip = clip;
					canStop = true;
				}
			}
			else
			{
				Debug.LogWarning("Can't find audioclip with name : " + clip.name);
			}
		}
		else
		{
			Debug.LogWarning("Audioclip not attached to script");
		}
	}

	void CreateLoopObject(AudioClip clip, string postfix)
	{
		GameObject go = new GameObject();
		go.transform.parent = transform;
		go.AddComponent<AudioSource>();
		go.name = "LoopSoundObject_" + postfix;
		go.audio.clip = sounds[clip.name];
		go.audio.loop = true;
		go.audio.Play();
		loopObjectsList.Add(postfix, go);

	}

	public void StopLoopSound(string postfix = "")
	{
		if(postfix == string.Empty)
		{
			loopSoundSource.Stop();
			loopSoundSource.loop = false;
			loopSoundSource.clip = null;
			// Stopping the main loop also cancels a pending delayed one.
			StopDelayedSound();
		}
		else
		if(loopObjectsList.ContainsKey(postfix))
		{
			Destroy(loopObjectsList[postfix].gameObject);
			loopObjectsList.Remove(postfix);
		}
	}

	void StopDelayedSound()
	{
		if(canStop)
		{
			canStop = false;
			delayedLoopPlay = 0;
			delayedLoopClip = null;
		}
	}

	// Sounds on off on game mute
	public void MuteSounds(bool flag)
	{
		// Loop objects from CreateLoopObject are not in sources and are not muted here.
		foreach(AudioSource source in sources)
		{
			source.mute = flag;
		}
	}

	public void SetLoopPitch(float value)
	{
		loopSoundSource.pitch = value;
	}

	public void SetLoopVolume(float value)
	{
		loopSoundSource.volume = value;

		if(loopObjectsList.Count > 0)
		{
			foreach(GameObject go in loopObjectsList.Values)
			{
				go.audio.volume = value;
			}
		}
	}

}
