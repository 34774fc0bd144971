/*
 * Checks SoundPlayer's one-shots and loops and MusicPlayer's playlist, reading results from the
 * "sound:" and "warning:" lines that Run returns and from the state of the audio sources. Loops
 * run either on the shared loopSoundSource or on a named loop with its own LoopSoundObject_ game
 * object, and the tests start, stop and set the volume of both kinds. Delays are checked by
 * waiting just short of the requested time and then just past it.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class SoundTests : GameTest
{
	static SoundPlayer Sound
	{
		get { return SoundPlayer.Instance; }
	}

	/// <summary>
	/// Keeps only the track names, in order. For example, output with "sound: track1" then "sound:
	/// track2" gives ["track1","track2"], and other sounds are ignored.
	/// </summary>
	static string[] Tracks(string output)
	{
		return Regex.Matches(output, @"sound: (track\d)").Select(m => m.Groups[1].Value).ToArray();
	}

	[Fact]
	public void SoundsPlayByNameOrClip()
	{
		Assert.Contains("sound: click", Run("call SoundPlayer PlaySound click"));
		Assert.Contains("sound: win", Run(() => Sound.PlaySound(Example.Clip("win"))));
	}

	[Fact]
	public void AOneShotIsSkippedWhileAnotherPlays()
	{
		// "win" is requested while "click" still plays, so only "click" is logged.
		Assert.DoesNotContain("sound: win", Run(() => { Sound.PlaySound("click"); Sound.PlaySound("win"); }));
	}

	[Fact]
	public void AnUnknownNameOrMissingClipWarnsAndPlaysNothing()
	{
		string output = Run(() => { Sound.PlaySound("nope"); Sound.PlaySound((AudioClip)null); });
		Assert.Contains("warning: Can't find audioclip with name : nope", output);
		Assert.Contains("warning: Audioclip not attached to script", output);
		Assert.DoesNotContain("sound:", output);
	}

	[Fact]
	public void LoopsPlayAtOnceOrAfterTheirDelay()
	{
		Sound.PlayLoopSound(Example.Clip("xray"));
		Assert.True(Sound.loopSoundSource.isPlaying);
		Assert.True(Sound.loopSoundSource.loop);

		Sound.StopLoopSound();
		Sound.PlayLoopSound(Example.Clip("win"), 0.5f);
		// 0.4 s falls short of the 0.5 s delay, and the next 0.2 s passes it.
		Run("wait 0.4");
		Assert.False(Sound.loopSoundSource.isPlaying);
		Run("wait 0.2");
		Assert.Equal("win", Sound.loopSoundSource.clip.name);
		Assert.True(Sound.loopSoundSource.isPlaying);
	}

	[Fact]
	public void NamedAndDelayedLoopsStop()
	{
		Sound.PlayLoopSound(Example.Clip("xray"), 0, "a");
		Assert.True(GameObject.Find("LoopSoundObject_a").audio.isPlaying);
		// Starting the same named loop again through a command must not log an error.
		Assert.DoesNotContain("error", Run("call SoundPlayer PlayLoopSound xray 0 a"));
		Sound.StopLoopSound("a");
		Assert.Null(GameObject.Find("LoopSoundObject_a"));

		// Stopping before the delay runs out must also cancel the pending start.
		Sound.PlayLoopSound(Example.Clip("win"), 0.5f);
		Sound.StopLoopSound();
		Run("wait 1");
		Assert.False(Sound.loopSoundSource.isPlaying);
	}

	[Fact]
	public void LoopVolumeReachesNamedLoops()
	{
		Sound.PlayLoopSound(Example.Clip("xray"), 0, "a");
		Sound.SetLoopVolume(0.2f);
		Assert.Equal(0.2f, Sound.loopSoundSource.volume);
		Assert.Equal(0.2f, GameObject.Find("LoopSoundObject_a").audio.volume);
	}

	[Fact]
	public void MusicPlaysThePlaylistInOrderAfterTheDelay()
	{
		// After the start delay the playlist begins at track1, then wraps from track2 back to
		// track0.
		Assert.Equal(new[] { "track1", "track2", "track0", "track1" }, Tracks(Run("wait 8")).Take(4));
	}

	[Fact]
	public void RandomPlayDrawsTracksAtRandom()
	{
		MusicPlayer.Instance.musicPlayerMode = MusicPlayerMode.RandomPlay;
		string[] tracks = Tracks(Run("wait 40"));
		Assert.True(tracks.Length >= 12);
		// The in-order sequence for the same count runs track1, track2, track0 and so on. Random
		// mode must differ from it and use more than one track.
		Assert.NotEqual(Enumerable.Range(0, tracks.Length).Select(i => "track" + (i + 1) % 3), tracks);
		Assert.True(tracks.Distinct().Count() > 1);
	}

	[Fact]
	public void AnEmptyPlaylistPlaysNothing()
	{
		// A second player with no clips sits beside the scene's own player, and it must play
		// nothing and log no error over three seconds.
		MusicPlayer empty = new GameObject("Empty").AddComponent<MusicPlayer>();
		empty.playlist = new AudioClip[0];
		empty.trackDelay = 0.1f;
		Assert.DoesNotContain("error", Run("wait 3"));
		Assert.False(empty.audio.isPlaying);
	}
}
