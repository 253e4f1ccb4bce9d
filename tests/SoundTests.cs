/*
 * Checks that the sound button stops and restarts the music, that its setting survives a reboot,
 * and that move and hit sounds are printed only while sound is on.
 */
using UnityEngine;
using Xunit;

public class SoundTests : Scenes {

	static bool Toggle () {
		return GameObject.Find ("SoundBtn").GetComponent<tk2dUIToggleButton> ().IsOn;
	}

	[Fact]
	public void SoundButtonStopsAndStartsTheMusicAndTheSettingIsKept () {
		Assert.True (Toggle ());
		Run ("tap SoundBtn");
		Assert.False (Toggle ());
		Assert.False (Music ().isPlaying);
		Run ("tap SoundBtn");
		Assert.Equal ("MenuMusic", Music ().clip.name);
		// Three taps from on leave the sound off, which the reboot must restore.
		Run ("tap SoundBtn");

		// Keeps the same settings file, so the reboot reads back the saved sound setting.
		PlayerPrefs.path = PlayerPrefs.path;
		Program.Boot ();
		Assert.False (Toggle ());
		Assert.False (Music ().isPlaying);
		Run ("tap TapHereToPlay", "tap TwoPlayer", "tap Next");
		Assert.False (Toggle ());
		Run ("tap SoundBtn");
		Assert.True (Toggle ());
		Assert.True (Music ().isPlaying);
		Assert.Equal ("GameMusic", Music ().clip.name);
	}

	[Fact]
	public void MusicPlaysInTheMenuAndTheGameAndMovesSoundOnlyWithSoundOn () {
		Assert.Equal ("MenuMusic", Music ().clip.name);
		Run ("tap TapHereToPlay", "tap TwoPlayer", "tap Next");
		Assert.Equal ("GameMusic", Music ().clip.name);
		Run ("tap 42", "tap 33", "tap 19", "tap 26", "tap 33", "tap 19");
		Assert.Contains ("plays MoveSound once", output.ToString ());
		Assert.Contains ("plays HitSound once", output.ToString ());
		Run ("tap SoundBtn");
		// Clearing the output means the next assertion sees only moves made with sound off.
		output.GetStringBuilder ().Clear ();
		Run ("tap 10", "tap 28");
		Assert.Equal ("2", Text ("Player2Moves"));
		Assert.DoesNotContain ("Sound: plays", output.ToString ());
	}
}
