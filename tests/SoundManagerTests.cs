/*
 * xUnit tests of SoundManager, each built by Manager() with eight clips of 10 s (441000 samples at
 * 44100 Hz), put in musicClips or sfxClips by the Music suffix. They check that one manager
 * outlives copies and level loads, that music fades in and is not cut, that a fade picks the track
 * from GameInfo, the volume of each sfx, the pool's limit and the three mutes. The constructor
 * clears the objects that the static Frames shares between tests.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class SoundManagerTests
{
	public SoundManagerTests()
	{
		Frames.Reset();
	}

	static SoundManager Manager()
	{
		SoundManager sound = new GameObject("SoundManager").AddComponent<SoundManager>();
		foreach (string name in new[] { "MainMenuMusic", "Level1Music", "Level2Music", "Level3Music", "EnemyShotSound", "PlayerShotSound", "PlayerDeath", "Jump" })
		{
			(name.EndsWith("Music") ? sound.musicClips : sound.sfxClips).Add(AudioClip.Create(name, 441000, 1, 44100, false));
		}
		return sound;
	}

	// The pool's sources come first; the music's source is added after them.
	static AudioSource[] Sources(SoundManager sound)
	{
		return sound.gameObject.components.OfType<AudioSource>().ToArray();
	}

	[Fact]
	public void OneManagerOutlivesLevelLoads()
	{
		SoundManager first = Manager();
		// One Step runs the first manager's Start before the copy exists; the copy's own first
		// Step is expected to leave it destroyed.
		Frames.Step();
		SoundManager copy = Manager();
		Frames.Step();
		Assert.False(copy);
		Application.LoadLevel("MainMenu");
		Frames.Step();
		Assert.True(first);
		// After the load, the survivor's object must be the one found under the name AudioSource.
		Assert.Same(first.gameObject, GameObject.Find("AudioSource"));
	}

	[Fact]
	public void MusicStartsFadesInAndIsNotCut()
	{
		SoundManager sound = Manager();
		sound.musicVolume = 0;
		// 60 frames are 1.2 s, in which the volume is expected to rise from 0 to maxmusicvolume.
		ScriptTests.Run(60);
		AudioSource music = Sources(sound).Last();
		Assert.Equal("MainMenuMusic", music.clip.name);
		Assert.Equal(sound.maxmusicvolume, music.volume, 2);
		sound.playMusic("Level1Music", 1);
		Assert.Equal("MainMenuMusic", music.clip.name);
		Assert.True(music.isPlaying);
		sound.stopMusic();
		Assert.False(music.isPlaying);
		// Index 2 by order added: MainMenuMusic, Level1Music, Level2Music.
		Assert.Same(sound.musicClips[2], sound.getMusicByName("Level2Music"));
	}

	[Theory]
	[InlineData(false, 0, "MainMenuMusic", true)]
	[InlineData(true, 1, "Level1Music", true)]
	[InlineData(true, 1, "Level1Music", false)]
	[InlineData(true, 2, "Level2Music", true)]
	[InlineData(true, 3, "Level3Music", true)]
	public void FadeOutChangesToTheGamesTrack(bool playing, int level, string track, bool onLoad)
	{
		GameInfo info = new GameObject("GameInfo").AddComponent<GameInfo>();
		info.Playing = playing;
		info.LevelNumber = level;
		SoundManager sound = Manager();
		sound.startMusiqueOnLoad = onLoad;
		sound.musicVolume = 0.2f;
		Frames.Step();
		sound.fadeon = true;
		// 55 frames are 1.1 s; level 3 is expected at full volume, the other tracks still below
		// 0.1.
		ScriptTests.Run(55);
		AudioSource music = Sources(sound).Last();
		Assert.False(sound.fadeon);
		Assert.True(music.isPlaying);
		Assert.Equal(track, music.clip.name);
		Assert.True(level == 3 ? music.volume == 1 : music.volume < 0.1f);
	}

	[Fact]
	public void SfxPlayAtTheirVolumes()
	{
		SoundManager sound = Manager();
		sound.sfxVolume = 0.5f;
		Frames.Step();
		foreach ((string name, float volume) in new[] { ("EnemyShotSound", 0.4f), ("PlayerShotSound", 0.4f), ("PlayerDeath", 0.6f), ("Jump", 0.5f) })
		{
			sound.playSfx(name);
			Assert.Equal(volume, Sources(sound).Single(s => s.isPlaying && s.clip.name == name).volume, 3);
		}
	}

	[Fact]
	public void PoolHoldsItsSizeThenStealsTheFirst()
	{
		SoundManager sound = Manager();
		Frames.Step();
		for (int i = 0; i < sound.audioPoolSize; i++)
		{
			sound.playSfx("PlayerDeath");
		}
		Assert.Equal(sound.audioPoolSize, Sources(sound).Count(s => s.isPlaying && s.clip.name == "PlayerDeath"));
		// The stub's Debug.Log writes to Console, so redirecting Console captures what is logged.
		StringWriter log = new StringWriter();
		Console.SetOut(log);
		sound.playSfx("EnemyShotSound");
		Assert.Equal("EnemyShotSound", Sources(sound)[0].clip.name);
		Assert.Contains("passed limit of 8", log.ToString());
	}

	[Theory]
	[InlineData(true, false, false, false, false)]
	[InlineData(false, true, false, false, true)]
	[InlineData(false, false, true, true, false)]
	public void MutesRefuseNewSound(bool all, bool music, bool sfx, bool musicPlays, bool sfxPlays)
	{
		SoundManager sound = Manager();
		Frames.Step();
		// Stopped first, so the last source plays only if playMusic gets past the mutes.
		sound.stopMusic();
		sound.muteAllSound = all;
		sound.muteMusic = music;
		sound.muteSfx = sfx;
		sound.playMusic("Level1Music");
		sound.playSfx("PlayerDeath");
		Assert.Equal(musicPlays, Sources(sound).Last().isPlaying);
		Assert.Equal(sfxPlays, Sources(sound)[0].isPlaying);
	}
}
