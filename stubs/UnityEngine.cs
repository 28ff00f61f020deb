// Stand-in for the Unity engine: a plain engine with only what the scripts in src/ call, plus the
// few members a host (tests, example/) needs to drive them. No rendering, physics or scenes on disk.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
	}

	public class GameObject : Object
	{
		readonly List<Component> components = new List<Component>();
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		public Transform transform { get; }

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
		}
		public void SetActive(bool value) => activeSelf = value;

		public T AddComponent<T>() where T : Component, new()
		{
			var component = new T { gameObject = this, name = name };
			components.Add(component);
			if (component is MonoBehaviour script) Engine.scripts.Add(script);
			return component;
		}
		public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

		/// <summary>Calls methodName, private or public, on each script of this object, with value when it takes one.</summary>
		public void SendMessage(string methodName, object value = null)
		{
			foreach (var component in components.ToArray())
			{
				var method = component.GetType().GetMethod(methodName, Engine.Members);
				method?.Invoke(component, method.GetParameters().Length == 0 ? null : new[] { value });
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;
		public void StartCoroutine(IEnumerator routine) => Engine.Step(this, routine);
		public void Invoke(string methodName, float time) => Engine.Wait(this, time, () => Engine.Call(this, methodName));
	}

	public struct Vector3
	{
		public float x, y, z;
	}

	public class Transform : Component
	{
		public Vector3 position;
		// Rotation is not modelled, so there is nothing to turn.
		public void LookAt(Vector3 worldPosition) { }
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class BoxCollider : Collider { }

	public class Animator : Behaviour
	{
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
		/// <summary>The state that Play last started.</summary>
		public string state;
		public void SetBool(string name, bool value) => bools[name] = value;
		public bool GetBool(string name) => bools.TryGetValue(name, out var value) && value;
		public void Play(string stateName) => state = stateName;
	}

	public class AnimationClip : Object
	{
		public float length;
	}

	public class Sprite : Object { }

	public class SpriteRenderer : Component
	{
		public Sprite sprite;
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public static class Time
	{
		public static float timeScale = 1;
		/// <summary>Game time so far: frames times timeScale.</summary>
		public static float time => (float)Engine.now;
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, string> values = new Dictionary<string, string>();
		public static string GetString(string key) => values.TryGetValue(key, out var value) ? value : "";
		public static void SetString(string key, string value) => values[key] = value;
	}

	public static class Application
	{
		public static void LoadLevel(string name) => SceneManagement.SceneManager.LoadScene(name);
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	/// <summary>The frame loop that the host drives.</summary>
	public static class Engine
	{
		internal const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
		internal static List<MonoBehaviour> scripts = new List<MonoBehaviour>();
		static readonly List<(double due, Action run)> waits = new List<(double, Action)>();
		internal static double now;

		/// <summary>Plays frames of 0.02 s of real time.</summary>
		public static void Run(float seconds)
		{
			for (int frame = (int)Math.Round(seconds / 0.02); frame > 0; frame--)
			{
				var scene = scripts;
				foreach (var script in scene.ToArray())
				{
					if (scripts != scene) break;
					if (!script.enabled || !script.gameObject.activeSelf) continue;
					if (!script.started)
					{
						script.started = true;
						Call(script, "Start");
					}
					Call(script, "Update");
				}
				now += 0.02 * Time.timeScale;
				// Float delays such as 1.3f fall a hair off the 0.02 s grid; that hair counts as reached.
				while (waits.Count > 0)
				{
					var next = waits.MinBy(w => w.due);
					if (next.due > now + 1e-4) break;
					waits.Remove(next);
					next.run();
				}
			}
		}

		internal static void Call(object target, string methodName) =>
			target.GetType().GetMethod(methodName, Members, Type.EmptyTypes)?.Invoke(target, null);

		/// <summary>Runs then once game time has moved on by seconds, while owner's scene lasts.</summary>
		internal static void Wait(MonoBehaviour owner, float seconds, Action then)
		{
			if (scripts.Contains(owner)) waits.Add((now + seconds, then));
		}

		internal static void Step(MonoBehaviour owner, IEnumerator routine)
		{
			if (routine.MoveNext()) Wait(owner, (routine.Current as WaitForSeconds)?.seconds ?? 0, () => Step(owner, routine));
		}

		internal static void EndScene()
		{
			scripts = new List<MonoBehaviour>();
			waits.Clear();
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name { get; internal set; }
	}

	public static class SceneManager
	{
		static Scene active;
		public static Scene GetActiveScene() => active;
		/// <summary>Ends the scene before: its scripts get no more frames, and what they wait on is dropped.</summary>
		public static void LoadScene(string sceneName)
		{
			Engine.EndScene();
			active = new Scene { name = sceneName };
		}
	}
}

namespace UnityEngine.UI
{
	public class Button : MonoBehaviour
	{
		public bool interactable = true;
	}
}
