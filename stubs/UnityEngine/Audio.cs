// Stand-in for Unity's audio and Resources: no speakers here, so each clip that starts prints a line
// naming it; clips are the WAV files under Resources/ beside the program.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public class AudioClip : Object
	{
		public float length;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public bool mute;
		public float volume = 1;
		public float pitch = 1;

		bool playing;
		float clipEnd;
		float oneShotEnd;

		/// <summary>
		/// Holds for the clip's length, one-shots too, or until Stop; a loop plays on.
		/// </summary>
		public bool isPlaying
		{
			get { return (playing && (loop || Time.clock < clipEnd)) || Time.clock < oneShotEnd; }
		}

		public void Play()
		{
			playing = true;
			clipEnd = Time.clock + clip.length;
			Print(clip);
		}

		public void Stop()
		{
			playing = false;
			oneShotEnd = 0;
		}

		public void PlayOneShot(AudioClip shot)
		{
			oneShotEnd = Math.Max(oneShotEnd, Time.clock + shot.length);
			Print(shot);
		}

		void Print(AudioClip started)
		{
			Console.WriteLine("sound: " + started.name + (mute ? " (muted)" : ""));
		}
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public static class Resources
	{
		/// <summary>
		/// An AudioClip for each file under Resources/path beside the program, its length read from
		/// the WAV header (data after the 44-byte header, over the byte rate).
		/// </summary>
		public static Object[] LoadAll(string path)
		{
			List<Object> clips = new List<Object>();
			string dir = Path.Combine(AppContext.BaseDirectory, "Resources", path);
			if(Directory.Exists(dir))
			{
				string[] files = Directory.GetFiles(dir, "*", SearchOption.AllDirectories);
				Array.Sort(files, StringComparer.Ordinal);
				foreach(string file in files)
				{
					byte[] wav = File.ReadAllBytes(file);
					clips.Add(new AudioClip { name = Path.GetFileNameWithoutExtension(file), length = (wav.Length - 44) / (float)BitConverter.ToInt32(wav, 28) });
				}
			}
			return clips.ToArray();
		}
	}
}
