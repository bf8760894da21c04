// The host's side of the engine stand-in: what Unity's editor or player would do and the scripts never
// call. The example and the tests use it to reset the world, register the build list and scene
// builders, make prefabs, press keys, step frames and read back what was logged and loaded.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public static class Host
	{
		public static readonly List<string> loadedScenes = new List<string>();

		// A fresh world: no objects, time 0, no input, an empty build list, a new save folder, the default
		// screen, cursor and random sequence.
		public static void Reset(string persistentDataPath = null)
		{
			Engine.Reset();
			Time.Reset();
			Input.Reset();
			SceneManager.Reset();
			Physics.Reset();
			Debug.logs.Clear();
			loadedScenes.Clear();
			Application.isQuitting = false;
			// A fresh player also starts on the default screen mode, quality level, frame cap, display and speakers.
			Screen.SetResolution(1920, 1080, true, 60);
			QualitySettings.SetQualityLevel(QualitySettings.names.Length - 1);
			Application.targetFrameRate = -1;
			foreach (Display d in Display.displays)
				d.active = false;
			AudioSettings.Reset(new AudioConfiguration { speakerMode = AudioSpeakerMode.Stereo, sampleRate = 48000 });
			Cursor.lockState = CursorLockMode.None;
			Cursor.visible = true;
			// Every run draws the same random numbers, so a run can be repeated.
			Random.InitState(0);
			Application.persistentDataPath = persistentDataPath ?? Path.Combine(Path.GetTempPath(), "unity-standin-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(Application.persistentDataPath);
		}

		// The build list, in build-index order.
		public static void BuildList(params string[] scenes)
		{
			SceneManager.buildList.AddRange(scenes);
		}

		// What a scene holds: run when the scene loads, before sceneLoaded fires.
		public static void SceneBuilder(string scene, Action build)
		{
			SceneManager.builders[scene] = build;
		}

		// How many frames an async scene load takes until its progress reaches 0.9 (1 by default).
		public static void AsyncLoadFrames(int frames)
		{
			SceneManager.loadFrames = Math.Max(1, frames);
		}

		// Loads a scene now, as the first scene of a run (or as a finished load would).
		public static void LoadScene(string scene)
		{
			SceneManager.LoadScene(scene);
			SceneManager.EndOfFrame();
			Engine.RunDestroys();
		}

		// A prefab asset: gets no messages and is not found until it is instantiated.
		public static GameObject Prefab(string name, Transform parent = null)
		{
			Engine.buildingPrefab = true;
			var g = new GameObject(name);
			Engine.buildingPrefab = false;
			if (parent != null)
			{
				g.transform.parentTransform = parent;
				parent.children.Add(g.transform);
			}
			return g;
		}

		public static void Step(int frames = 1)
		{
			for (int i = 0; i < frames; i++)
				Engine.Frame();
		}

		// Steps frames for this many seconds of unscaled time.
		public static void Seconds(float seconds)
		{
			Step(Mathf.Max(1, (int)Math.Round(seconds / Time.frameLength)));
		}

		// Held from the next frame on.
		public static void Hold(KeyCode key)
		{
			Input.pendingDown.Add(key);
		}

		// Released on the next frame.
		public static void Release(KeyCode key)
		{
			Input.pendingUp.Add(key);
		}

		// Down on the next frame, up on the one after.
		public static void Press(KeyCode key)
		{
			Hold(key);
			Step();
			Release(key);
		}

		// Sets an axis ("Mouse X", "Mouse Y", "Mouse ScrollWheel") until it is set again.
		public static void SetAxis(string axis, float value)
		{
			Input.axes[axis] = value;
		}

		// Makes an object holding T with its inspector fields set as a scene would (Fill), then lets it
		// wake up. setup runs before Awake, to set what the test or the scene needs.
		public static T Make<T>(string name, Action<T> setup = null, Transform parent = null) where T : Component
		{
			var g = new GameObject(name);
			g.SetActive(false);
			if (parent != null)
				g.transform.SetParent(parent, false);
			T c = g.GetComponent<T>() ?? g.AddComponent<T>();
			Fill(c);
			setup?.Invoke(c);
			g.SetActive(true);
			return c;
		}

		// Sets every empty inspector field of a component as a scene with blank art would: sprites,
		// clips, textures, materials and fonts are blank placeholders (arrays of artLength; arrays of
		// objects and engine components get objectsLength), UI widgets,
		// panels (with an Image), lights, audio sources and image effects are new objects, and a field of a project
		// script's type points at that script in the component's own hierarchy, else in the scene.
		// With createScripts, a project script that the hierarchy lacks is made as a new child of its
		// root (and filled the same way), as a scene that holds every referenced script would.
		public static void Fill(Component c, int artLength = 40, bool createScripts = false, int objectsLength = 16)
		{
			Transform root = c.transform.root;
			foreach (FieldInfo f in Engine.Fields(c.GetType()))
			{
				if (!(f.IsPublic || f.IsDefined(typeof(SerializeField))) || f.IsStatic || f.IsInitOnly)
					continue;
				object v = f.GetValue(c);
				Type t = f.FieldType;
				if (t.IsArray)
				{
					Type e = t.GetElementType();
					if (v is Array a && a.Length > 0 || !IsArt(e) && e != typeof(GameObject) && !(typeof(Component).IsAssignableFrom(e) && e.Assembly == typeof(Host).Assembly))
						continue;
					int n = IsArt(e) ? artLength : objectsLength;
					Array arr = Array.CreateInstance(e, n);
					for (int i = 0; i < n; i++)
						arr.SetValue(Under(root, Blank(e, f.Name + i)), i);
					f.SetValue(c, arr);
				}
				else if (v == null || v is Object o && !o)
				{
					object made = t.Assembly != typeof(Host).Assembly && typeof(Component).IsAssignableFrom(t) ? (object)root.gameObject.GetComponentInChildren(t, true) ?? Object.FindObjectOfType(t) : Under(root, Blank(t, f.Name));
					if (made == null && createScripts && typeof(MonoBehaviour).IsAssignableFrom(t) && !t.IsAbstract)
					{
						var g = new GameObject(f.Name);
						g.transform.SetParent(root, false);
						made = g.AddComponent(t);
						f.SetValue(c, made);
						Fill((Component)made, artLength, true);
					}
					if (made != null)
						f.SetValue(c, made);
				}
			}
		}

		// Objects made for a component live under its root, so they stay and go with it.
		static object Under(Transform root, object made)
		{
			GameObject g = made is Component c ? c.gameObject : made as GameObject;
			if (g != null)
				g.transform.SetParent(root, true);
			return made;
		}

		static bool IsArt(Type t)
		{
			return t == typeof(Sprite) || t == typeof(AudioClip) || typeof(Texture).IsAssignableFrom(t) || t == typeof(Material) || t == typeof(Font);
		}

		static object Blank(Type t, string name)
		{
			if (IsArt(t) || typeof(ScriptableObject).IsAssignableFrom(t) || typeof(Audio.AudioMixer).IsAssignableFrom(t))
			{
				var o = (Object)Activator.CreateInstance(t);
				o.name = name;
				return o;
			}
			if (t == typeof(GameObject))
				return new GameObject(name, typeof(UI.Image));
			if (!typeof(Component).IsAssignableFrom(t) || t.IsAbstract)
				return null;
			if (t == typeof(Transform))
				return new GameObject(name).transform;
			var g = new GameObject(name);
			// Bodies and colliders of the scene's props stand out of the way of the test's own.
			if (typeof(Collider).IsAssignableFrom(t) || t == typeof(Rigidbody))
				g.transform.position = new Vector3(0f, -1000f, 0f);
			return g.AddComponent(t);
		}

		public static bool Logged(string part)
		{
			return Debug.logs.Exists(l => l.Contains(part));
		}
	}
}
