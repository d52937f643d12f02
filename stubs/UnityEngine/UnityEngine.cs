// Stand-in for the Unity engine, a host that is not rebuilt: only what the game's scripts call,
// plus Frames, a plain frame loop that plays the engine's part.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;
		internal bool kept;

		public static implicit operator bool(Object obj)
		{
			return obj != null && !obj.destroyed;
		}

		public static void Destroy(Object obj)
		{
			// The cast makes destroying a component throw here; Unity removes just that component.
			Frames.doomed.Add((GameObject)obj);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			((target as Component)?.gameObject ?? target).kept = true;
		}
	}

	public class GameObject : Object
	{
		public Transform transform = new Transform();
		public List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			Frames.objects.Add(this);
		}

		public static GameObject Find(string name)
		{
			return Frames.objects.Find(o => o.name == name);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			// Awake is never sent here; Unity calls it when the component is added.
			T component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		public T GetComponent<T>()
		{
			return components.OfType<T>().FirstOrDefault();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool started;
	}

	public class Transform
	{
		public Vector3 position;

		public void Translate(Vector3 translation)
		{
			position.x += translation.x;
			position.y += translation.y;
			position.z += translation.z;
		}
	}

	public struct Vector3
	{
		public float x, y, z;
		public static Vector3 right => new Vector3 { x = 1 };

		public static Vector3 operator *(Vector3 v, float f)
		{
			return new Vector3 { x = v.x * f, y = v.y * f, z = v.z * f };
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public class SpriteRenderer : Component
	{
		/// <summary>
		/// Zero in every channel here; Unity's default is opaque white.
		/// </summary>
		public Color color;
	}

	public static class Time
	{
		/// <summary>
		/// Fixed here; Unity's deltaTime is the measured length of each frame.
		/// </summary>
		public const float deltaTime = 0.02f;
	}

	public enum KeyCode { Escape, Return }

	public static class Input
	{
		public static bool GetKeyDown(KeyCode key)
		{
			return Frames.key == key;
		}
	}

	public static class Application
	{
		public static string loadedLevelName = "";

		public static void LoadLevel(string name)
		{
			Frames.level = name;
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}

		public static void LogWarning(object message)
		{
			Console.WriteLine("Warning: " + message);
		}
	}

	public static class Random
	{
		static System.Random random = new System.Random();

		public static int Range(int min, int max)
		{
			return random.Next(min, max);
		}
	}

	public class AudioClip : Object
	{
		public float length;

		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
		{
			return new AudioClip { name = name, length = (float)lengthSamples / frequency };
		}
	}

	public enum AudioRolloffMode { Linear }

	public class AudioSource : Component
	{
		public AudioClip clip;
		public bool loop;
		public AudioRolloffMode rolloffMode;
		float level;
		float start;
		bool playing;

		public float volume
		{
			get { return level; }
			set { level = Math.Clamp(value, 0f, 1f); }
		}

		public bool isPlaying => playing && this && (loop || Frames.time < start + clip.length);

		public void Play()
		{
			// Play and Stop log here, which Unity's do not.
			Debug.Log("Play " + clip?.name + " at " + volume);
			playing = clip;
			start = Frames.time;
		}

		public void Stop()
		{
			Debug.Log("Stop " + clip?.name + " at " + volume);
			playing = false;
		}
	}

	// Not the engine's: the frame loop that plays its part, driven by the start and the tests.
	public static class Frames
	{
		public static List<GameObject> objects = new List<GameObject>();
		public static float time;
		internal static List<GameObject> doomed = new List<GameObject>();
		internal static KeyCode? key;
		internal static string level;

		public static void Reset()
		{
			objects.Clear();
			Application.loadedLevelName = "";
		}

		// One frame of Time.deltaTime with one physics step; key is held down and click is clicked in it.
		public static void Step(KeyCode? key = null, GameObject click = null)
		{
			Frames.key = key;
			foreach (MonoBehaviour behaviour in Behaviours().Where(b => !b.started))
			{
				behaviour.started = true;
				Send(behaviour, "Start");
			}
			// Exactly one FixedUpdate per Step; Unity runs one per fixed step fitting the frame,
			// possibly none.
			Behaviours().ForEach(b => Send(b, "FixedUpdate"));
			if (click)
			{
				click.components.ForEach(c => Send(c, "OnMouseDown"));
			}
			Behaviours().ForEach(b => Send(b, "Update"));
			if (level != null)
			{
				// A load only destroys what is not kept; no objects of the new scene appear,
				// unlike Unity.
				doomed.AddRange(objects.Where(o => !o.kept));
				Application.loadedLevelName = level;
				level = null;
			}
			foreach (GameObject o in doomed)
			{
				o.destroyed = true;
				o.components.ForEach(c => c.destroyed = true);
				objects.Remove(o);
			}
			doomed.Clear();
			time += Time.deltaTime;
		}

		static List<MonoBehaviour> Behaviours()
		{
			return objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
		}

		static void Send(Component component, string message)
		{
			try
			{
				component.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(component, null);
			}
			catch (TargetInvocationException e)
			{
				Console.WriteLine(e.InnerException);
			}
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public Color color;
	}
}

// Empty: it gives the namespace that SoundManager names in a using.
namespace UnityEngine.Audio
{
	class AudioMixer
	{
	}
}
