// Stand-in for the Unity engine's audio, animation and rendering components: state holders that do what
// the scripts read back (an AudioSource plays its clip for the clip's length; art is blank placeholders).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	/// <summary>
	/// Keeps what scripts set on art, audio and animation objects and gives it back; only
	/// AudioSource.StepAll moves time on, advancing playing sources and ending or looping them.
	/// </summary>
	public class Texture : Object
	{
		public int width = 64;
		public int height = 64;
	}

	public class Texture2D : Texture
	{
		public Texture2D()
		{
		}

		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
		}
	}

	[Obsolete]
	public class MovieTexture : Texture
	{
		public bool loop;
		public bool isPlaying;

		public void Play()
		{
			isPlaying = true;
		}

		public void Stop()
		{
			isPlaying = false;
		}
	}

	public class Sprite : Object
	{
		public Texture2D texture = new Texture2D();
	}

	public class Font : Object
	{
		public Font()
		{
		}

		public Font(string name)
		{
			this.name = name;
		}
	}

	public class Shader : Object
	{
		/// <summary>
		/// Any name gives a new shader, unlike Unity, which returns null for a shader it cannot
		/// find.
		/// </summary>
		public static Shader Find(string name)
		{
			return new Shader { name = name };
		}
	}

	public class Material : Object
	{
		public Texture mainTexture;
		public Vector2 mainTextureOffset;
		public Vector2 mainTextureScale = new Vector2(1f, 1f);
		public Color color = Color.white;
		public Shader shader;

		public Material()
		{
		}

		/// <summary>
		/// mainTextureScale is not copied and stays (1, 1), unlike Unity, which copies every
		/// property.
		/// </summary>
		public Material(Material source)
		{
			mainTexture = source.mainTexture;
			mainTextureOffset = source.mainTextureOffset;
			color = source.color;
			shader = source.shader;
		}

		/// <summary>
		/// This and SetTexture ignore the property name, unlike Unity, which sets the named shader
		/// property.
		/// </summary>
		public void SetColor(string name, Color value)
		{
			color = value;
		}

		public void SetTexture(string name, Texture value)
		{
			mainTexture = value;
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		Material instanceMaterial;
		public Material sharedMaterial;
		public Material[] sharedMaterials = new Material[0];

		public Material material
		{
			get
			{
				if (instanceMaterial == null)
					instanceMaterial = sharedMaterial != null ? new Material(sharedMaterial) : new Material();
				return instanceMaterial;
			}
			set { instanceMaterial = value; }
		}

		public Material[] materials
		{
			// Gives only material and ignores sharedMaterials, unlike Unity, which gives one
			// instance per material slot.
			get { return new[] { material }; }
			set { material = value.FirstOrDefault(); }
		}

		// Seen when enabled, on an active object, and in front of the main camera.
		public bool isVisible
		{
			get
			{
				if (!enabled || !gameObject.activeInHierarchy)
					return false;
				Camera cam = Camera.main;
				if (cam == null)
					return true;
				return Vector3.Dot(transform.position - cam.transform.position, cam.transform.forward) > 0f;
			}
		}
	}

	public class MeshRenderer : Renderer
	{
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
		public bool flipX;
		public bool flipY;
	}

	public class LineRenderer : Renderer
	{
		public int positionCount = 2;
		public Vector3[] positions = new Vector3[2];
		public Color startColor = Color.white;
		public Color endColor = Color.white;
		public float startWidth = 1f;
		public float endWidth = 1f;
		public bool useWorldSpace = true;

		public void SetPosition(int index, Vector3 position)
		{
			if (positions.Length < positionCount)
				Array.Resize(ref positions, positionCount);
			positions[index] = position;
		}

		public Vector3 GetPosition(int index)
		{
			return positions[index];
		}

		[Obsolete]
		public void SetColors(Color start, Color end)
		{
			startColor = start;
			endColor = end;
		}

		[Obsolete]
		public void SetWidth(float start, float end)
		{
			startWidth = start;
			endWidth = end;
		}

		[Obsolete]
		public void SetVertexCount(int count)
		{
			positionCount = count;
		}
	}

	public class TextMesh : Component
	{
		public string text = "";
		public Color color = Color.white;
		public int fontSize;
		public Font font;
	}

	public class Light : Behaviour
	{
		public Color color = Color.white;
		public float intensity = 1f;
		public float range = 10f;
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;
		public int cullingMask = -1;
		public float depth;
		public float nearClipPlane = 0.3f;
		public float farClipPlane = 1000f;
		public Color backgroundColor = Color.black;
		public bool orthographic;
		public float orthographicSize = 5f;

		[Obsolete]
		public float fov
		{
			get { return fieldOfView; }
			set { fieldOfView = value; }
		}

		// The enabled camera tagged MainCamera.
		public static Camera main
		{
			get
			{
				foreach (GameObject g in Engine.LiveObjects())
				{
					if (g.tag != "MainCamera")
						continue;
					var c = g.GetComponent<Camera>();
					if (c != null && c.enabled)
						return c;
				}
				return null;
			}
		}
	}

	public class Animation : Behaviour
	{
		public bool playAutomatically = true;
		public string lastPlayed;
		public readonly List<string> played = new List<string>();

		public bool isPlaying
		{
			get { return lastPlayed != null; }
		}

		/// <summary>
		/// Returns true for any name and stays playing until Stop, unlike Unity, which returns
		/// false for a clip the component lacks and stops at a non-looping clip's end.
		/// </summary>
		public bool Play(string animation)
		{
			lastPlayed = animation;
			played.Add(animation);
			return true;
		}

		public void Stop()
		{
			lastPlayed = null;
		}

		public bool IsPlaying(string name)
		{
			return lastPlayed == name;
		}
	}

	public class AudioClip : Object
	{
		public float length = 1f;

		public AudioClip()
		{
		}

		public AudioClip(string name, float length)
		{
			this.name = name;
			this.length = length;
		}
	}

	public enum AudioSpeakerMode
	{
		Raw,
		Mono,
		Stereo,
		Quad,
		Surround,
		Mode5point1,
		Mode7point1,
		Prologic
	}

	public struct AudioConfiguration
	{
		public AudioSpeakerMode speakerMode;
		public int sampleRate;
		public int dspBufferSize;
	}

	public static class AudioSettings
	{
		static AudioConfiguration config = new AudioConfiguration { speakerMode = AudioSpeakerMode.Stereo, sampleRate = 48000 };
		public static int resets;

		public static AudioSpeakerMode speakerMode
		{
			get { return config.speakerMode; }
		}

		public static AudioConfiguration GetConfiguration()
		{
			return config;
		}

		// Restarts audio with the new configuration: every AudioSource stops.
		public static bool Reset(AudioConfiguration c)
		{
			config = c;
			resets++;
			foreach (AudioSource s in Engine.objects.SelectMany(g => g.components).OfType<AudioSource>())
				s.Stop();
			return true;
		}
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public float pitch = 1f;
		public bool loop;
		public bool mute;
		public bool playOnAwake = true;
		public float spatialBlend;
		public float time;
		public Audio.AudioMixerGroup outputAudioMixerGroup;
		bool playing;
		bool paused;
		public readonly List<AudioClip> oneShots = new List<AudioClip>();

		public bool isPlaying
		{
			get { return playing && !paused; }
		}

		// As in Unity: a new object at the point plays the clip and goes away when it ends.
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
		{
			var g = new GameObject("One shot audio");
			g.transform.position = position;
			var s = g.AddComponent<AudioSource>();
			s.clip = clip;
			s.Play();
			Object.Destroy(g, clip.length);
		}

		public void Play()
		{
			playing = clip != null;
			paused = false;
			time = 0f;
		}

		public void Stop()
		{
			playing = false;
			paused = false;
			time = 0f;
		}

		public void Pause()
		{
			paused = true;
		}

		public void PlayOneShot(AudioClip clip)
		{
			oneShots.Add(clip);
		}

		public void PlayOneShot(AudioClip clip, float volumeScale)
		{
			oneShots.Add(clip);
		}

		void Awake()
		{
			if (playOnAwake && clip != null)
				Play();
		}

		internal static void StepAll(float dt)
		{
			foreach (GameObject g in Engine.objects)
			{
				foreach (Component c in g.components)
				{
					if (!(c is AudioSource s) || !s.isPlaying || !s.isActiveAndEnabled)
						continue;
					s.time += dt * Mathf.Abs(s.pitch);
					if (s.time >= s.clip.length)
					{
						if (s.loop)
							s.time -= s.clip.length;
						else
							s.Stop();
					}
				}
			}
		}
	}
}

namespace UnityEngine.Audio
{
	public class AudioMixerGroup : Object
	{
	}

	public class AudioMixer : Object
	{
		public readonly Dictionary<string, float> parameters = new Dictionary<string, float>();

		public bool SetFloat(string name, float value)
		{
			parameters[name] = value;
			return true;
		}

		public bool GetFloat(string name, out float value)
		{
			return parameters.TryGetValue(name, out value);
		}

		public bool ClearFloat(string name)
		{
			return parameters.Remove(name);
		}
	}
}
