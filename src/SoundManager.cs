using UnityEngine;
using UnityEngine.Audio;
using System.Collections.Generic;

/// <summary>
/// Persists across scenes; only the first object renamed "AudioSource" survives, later copies
/// destroy themselves in Start.
/// </summary>
public class SoundManager : MonoBehaviour
{   
	//Manage the sound
	private AudioSource musicAudioSource;
	private AudioSource currentMusicAudioSource;
	private AudioSource[] sfxAudioSourceArray;
	public bool muteAllSound = false;
    public bool muteMusic = false;
	public bool muteSfx = false;
	public bool fadeon = false;
	private GameInfo _gameinfo;
	
	
	//Sound effect clips
	public List<AudioClip> sfxClips = new List<AudioClip>();
	
	//Music clips
	public List<AudioClip> musicClips = new List<AudioClip>();
	
	//Size of the audio sours
	public int audioPoolSize = 8;
	private List<AudioSource> audioSourcePool=new List<AudioSource>();
	public float musicVolume =1f;
	public float sfxVolume = 1f;
	
	//Can the main music play when we launched the game 
	public bool startMusiqueOnLoad = true;
	
	//Can the music loop when we launched the game 
	public bool musicLoop = true;
	
	//The max volume of the music
	public float maxmusicvolume = 0.2f;

	
	/// <summary>
	/// Order matters: GameInfo lookup, duplicate check, then pool creation and the first track.
	/// </summary>
	void Start()
	{		//Find the game info 
			// Without GameInfo the field stays null, and MusicSelection will throw once a fade
			// completes.
			if(GameObject.Find("GameInfo") == null)
			{
				Debug.Log("Add the GameInfo prefab for scene testing");
			}
			else
			{
				_gameinfo = GameObject.Find("GameInfo").GetComponent<GameInfo>();
			}
			
			//prevent multi SoundManager but if there is no objet with the name "AudioSource" launch one 
			PreventDuplicates();
			
			//Never delete the soundmanager 
			DontDestroyOnLoad(this);
			
			
			//Fill the sound effect pool with audio sources
			for (int x=0;x<audioPoolSize; x++)
			{
				audioSourcePool.Add(gameObject.AddComponent<AudioSource>());
			}		
			//Make the music source even when no music plays on load
			if (!currentMusicAudioSource)
			{
				currentMusicAudioSource = gameObject.AddComponent<AudioSource>();
			}
			//Play maint music when the games start
			if(musicClips.Count != 0)
			{
				// The random pick only checks that some clip exists; the track played is always
				// "MainMenuMusic".
				AudioClip musicClipAdded = musicClips[Random.Range(0,musicClips.Count)];
				if(startMusiqueOnLoad && musicClipAdded)
				{
					playMusic("MainMenuMusic");
				}
			}
	}
	//Setting up preventDuplicates and add soundmanager because of the findout problem
	void PreventDuplicates()
		{
			// The temporary name keeps this object from finding itself in the search below.
			gameObject.name = "tmp";
			if(GameObject.Find("AudioSource"))
			{
				// Destroy takes effect at the end of the frame, so the rest of Start still runs on
				// this copy.
				Destroy(gameObject);
			}
			else
			{
				gameObject.name = "AudioSource";
			}
		}
	
	/// <summary>
	/// Volume is re-applied every physics step, so any volume passed to playMusic is overwritten
	/// here.
	/// </summary>
	void FixedUpdate( )  
	{   FadeControl();
		currentMusicAudioSource.volume = musicVolume;
	}
	
	//Find the Audio in the list in the object inspector 
	AudioClip findAudioInListByName(string name, List <AudioClip> theList  ) 
	{   
		foreach (AudioClip clip in theList)
			
		{
			if(clip.name == name)
			{
				return clip;
			}
		}
		return null;
    }
	
	//Find music in igameinfo
	 void MusicSelection() 
    {      
		if(_gameinfo.Playing == false)
		{
			playMusic("MainMenuMusic");
		}
		else if( _gameinfo.LevelNumber == 1)
		{
				playMusic("Level1Music");
		}
		else if( _gameinfo.LevelNumber == 2)
		{
			playMusic("Level2Music");
		}
		else if( _gameinfo.LevelNumber == 3)
		{
			playMusic("Level3Music");
			// This jumps straight to full volume; FadeControl only raises volume, so it stays
			// above maxmusicvolume.
			musicVolume=1.0f;
		}
	 
	 }
	
	//Set up the fade control
	void FadeControl()
	{
		// Fades in at 0.2 per second up to maxmusicvolume; from 0 to 0.2 takes about one second.
		if (musicVolume < maxmusicvolume&& fadeon == false)
			{	
				musicVolume = musicVolume + (0.2f*(Time.deltaTime));
			}
		// Setting fadeon fades out at the same rate from any level; at 0.2 this takes about one
		// second.
		if(fadeon==true)
		{
			musicVolume = musicVolume - (0.2f*(Time.deltaTime));
		}
		// Once below zero, the fade flag clears and the track for the current menu or level starts
		// from near zero.
		if(musicVolume<0)
		{
			fadeon =false;
			stopMusic();
			MusicSelection();
		}
	}
	
	//Get the specific music 
	public AudioClip getMusicByName(string name)
    {
        return findAudioInListByName(name, musicClips);
    }
	
	//Play the specific music at the current music volume
	public void playMusic(string musicClipName)
	{
		playMusic(musicClipName, musicVolume);
	}
	
	//Play the specific music 
	public void playMusic(string musicClipName, float volume){
		if (!muteAllSound && !muteMusic){
            AudioClip musicClip = getMusicByName(musicClipName);

            if (musicClip == null){
                return;
            }

            //Handle the scenario that the play music function is called for the first time
        	//Since the sound manager is not setup yet
            if (!currentMusicAudioSource)
            {
                currentMusicAudioSource = gameObject.AddComponent<AudioSource>();
            }

            // A new track never interrupts the current one; callers must stop or fade it out
            // first.
            if (currentMusicAudioSource.isPlaying){
                return;
            }

            doMusicPlay(musicClip, volume);
        }
	
	}
	
	
	//Play the clip on the music audio source
	void doMusicPlay(AudioClip musicClip,float volume){
		currentMusicAudioSource.clip = musicClip;
		currentMusicAudioSource.volume = volume;
		currentMusicAudioSource.rolloffMode = AudioRolloffMode.Linear;
        currentMusicAudioSource.loop = musicLoop;
		currentMusicAudioSource.Play();
	}
	
	//Stop music 
	public void stopMusic(){
		currentMusicAudioSource.Stop();
	}
	
	//Play sfx by its name
	public void playSfx(string clipName)
	{
		AudioClip soundClip = findAudioInListByName(clipName, sfxClips);
		// Per-clip volume offsets; AudioSource clamps volume to the 0 to 1 range.
		if(clipName == "EnemyShotSound")
		{
			playSfx(soundClip, sfxVolume-0.1f);
		}
		else if(clipName == "PlayerShotSound")
		{
			playSfx(soundClip, sfxVolume-0.1f);
		}
			else if(clipName == "PlayerDeath")
		{
			playSfx(soundClip, sfxVolume+0.1f);
		}
		else
		{
			playSfx(soundClip, sfxVolume);
		}
	}
	
	//Play the sfx by its name and volume
	public void playSfx(AudioClip soundClip, float volume)
	{
		if(!muteAllSound && !muteSfx)
		{
			play(soundClip, volume);
		}
	}
	
	
	//Digout to the specific sound source
	void play( AudioClip clip, float volume)
	{
		AudioSource src = getSourceFromPool();
		src.volume = volume;
		src.rolloffMode = AudioRolloffMode.Linear;

		src.clip = clip;
		src.Play();
		// Loop is cleared after Play, which still applies to this playback.
		src.loop = false;
			
	
	}
	
	//Digout into the audio pool to get the sound
	AudioSource getSourceFromPool(){
		foreach (AudioSource src in audioSourcePool)
		{
			if (!src.isPlaying)
			{
				return src;
			}
		}
		//log to console if user is passing their audio pool limit
		Debug.LogWarning("Audio Source Pool passed limit of " + audioPoolSize + ", stealing sound from first source");
   		// When every source is busy, the first one's sound is cut off and replaced.
   		return audioSourcePool[0];
	
	}
    
}
