// The host's part: builds the logo scene as the engine would load it, then runs its frames in real time.
using System;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;

// The load lands at the end of this Step and sweeps objects not kept, so the scene is built only
// after it.
Application.LoadLevel("Logo");
Frames.Step();
GameObject logo = new GameObject("Logo");
logo.AddComponent<Timer_logo>();
GameObject title = new GameObject("Title");
Text text = title.AddComponent<Text>();
title.AddComponent<timer_gamma>().timer_begin = 0.2f;
SpriteRenderer emblem = new GameObject("Emblem").AddComponent<SpriteRenderer>();
emblem.gameObject.AddComponent<timer_gamma>().TextBool = false;
GameObject mover = new GameObject("Mover");
mover.AddComponent<moveright>();
GameInfo info = new GameObject("GameInfo").AddComponent<GameInfo>();
SoundManager sound = Sound();
int frame = 0;

while (Application.loadedLevelName != "MainMenu")
{
	// KeyAvailable throws when input is redirected, so that case reads no key; (ConsoleKey)0
	// matches none of the mapped keys.
	ConsoleKey typed = !Console.IsInputRedirected && Console.KeyAvailable ? Console.ReadKey(true).Key : 0;
	// Escape and Enter map to the engine's keys, Space to a click on the logo.
	Frame(typed == ConsoleKey.Escape ? KeyCode.Escape : typed == ConsoleKey.Enter ? KeyCode.Return : null, typed == ConsoleKey.Spacebar ? logo : null);
}
// A second manager; after one Frame the next line prints whether it survived.
SoundManager copy = Sound();
Frame();
Console.WriteLine("The main menu's SoundManager is still there: " + (bool)copy);
sound.playSfx("PlayerShotSound");
sound.playSfx("PlayerDeath");
info.Playing = true;
info.LevelNumber = 1;
sound.fadeon = true;
while (sound.fadeon)
{
	Frame();
}
for (int i = 0; i < 150; i++)
{
	Frame();
}

// A SoundManager as the scenes hold it, with blank clips under the names that the game plays.
SoundManager Sound()
{
	SoundManager manager = new GameObject("SoundManager").AddComponent<SoundManager>();
	manager.musicVolume = 0;
	// 44100 × 60 samples at 44100 Hz make 60 s clips; names ending in Music go to musicClips.
	foreach (string name in new[] { "MainMenuMusic", "Level1Music", "Level2Music", "Level3Music", "EnemyShotSound", "PlayerShotSound", "PlayerDeath" })
	{
		(name.EndsWith("Music") ? manager.musicClips : manager.sfxClips).Add(AudioClip.Create(name, 44100 * 60, 1, 44100, false));
	}
	return manager;
}

void Frame(KeyCode? key = null, GameObject click = null)
{
	Frames.Step(key, click);
	// Every 50th frame, i.e. once per game second (50 × 0.02 s), starting with the first.
	if (frame++ % 50 == 0)
	{
		Console.WriteLine($"{Application.loadedLevelName}: title {text.color.a:0.00}, emblem {emblem.color.a:0.00}, x {mover.transform.position.x:0.00}, music {sound.musicVolume:0.00}");
	}
	Thread.Sleep(20);
}
