/*
 * Background music singleton that plays playlist tracks in order or at random. A new track starts
 * only on a frame where nothing is playing and the delay timer has just expired. The timer keeps
 * cycling every trackDelay seconds, also while a track plays, so the gap after a track ends is at
 * most about trackDelay. The first track waits one full delay. Start stops all playback when the
 * playlist is empty.
 */
using UnityEngine;

public enum MusicPlayerMode
{
	NormalPlay,
	RandomPlay
}

[RequireComponent(typeof(AudioSource))]
public class MusicPlayer : MonoBehaviour 
{
	public static MusicPlayer Instance;

	public MusicPlayerMode musicPlayerMode = MusicPlayerMode.NormalPlay;
	public bool dontDestroy;
	public float trackDelay = 60.0f;

	public AudioClip[] playlist;

	bool canPlay = true;
	bool trackDelayStart = true;

	AudioSource audioSource;

	int lastTrackID;
	int randomTrackID;

	float tmpTrackDelay;

	void Awake()
	{
		if(dontDestroy)
		{
			if(Instance != null)
			{
				Destroy(gameObject);
			}
			else
			{
				Instance = this;
				DontDestroyOnLoad(this);
			}
		}
		else
		{
			Instance = this;
		}
	}

	void Start () 
	{
		audioSource = GetComponent<AudioSource>();

		// Eliminate parent transformation 
		transform.parent = null;

		if(isEmpty())
		{
			canPlay = false;
		}
	}
	
	void Update () 
	{
		if(canPlay)
		{
			// A new track starts only when nothing is playing and the delay has run out; the mode
			// then picks it. Otherwise the delay restarts.
			if(!audioSource.isPlaying && !trackDelayStart)
			{
				switch(musicPlayerMode)
				{
					case MusicPlayerMode.NormalPlay:
						NormalPlay();
						// lastTrackID starts at 0 and is advanced before playing, so with several
						// tracks the first one played is playlist[1]; with one track it wraps to
						// 0.
						PlayNewTrack(lastTrackID);
					break;
					case MusicPlayerMode.RandomPlay:
						RandomPlay();
						PlayNewTrack(randomTrackID);
					break;
				}
			}
			else
			{
				trackDelayStart = true;
			}

			UpdateTrackDelay();
		}
	}	

	void RandomPlay()
	{
		randomTrackID = Random.Range(0, playlist.Length);
		
		// A repeat is redrawn only once, so the same track can still come up twice in a row.
		if(randomTrackID == lastTrackID)
		{
			randomTrackID = Random.Range(0, playlist.Length);
		}

		lastTrackID = randomTrackID;
	}

	void NormalPlay()
	{
		lastTrackID++;

		if(lastTrackID == playlist.Length)
		{
			lastTrackID = 0;
		}
	}

	void PlayNewTrack(int trackID)
	{
		audioSource.clip = playlist[trackID];
		audioSource.Play();
	}

	// Pause play
	void StopPlay()
	{
		audioSource.mute = true;
	}

	// Start play
	void StartPlay()
	{
		audioSource.mute = false;
	}

	bool isEmpty()
	{
		if(playlist.Length > 0)
			return false;
		
		return true;
	}

	void UpdateTrackDelay()
	{
		if(trackDelayStart)
		{
			tmpTrackDelay += Time.deltaTime;

			if(tmpTrackDelay >= trackDelay)
			{
				trackDelayStart = false;
				tmpTrackDelay = 0.0f;
			}
		}
	}
}
