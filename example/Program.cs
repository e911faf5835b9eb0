// The start: does Unity's part for the scripts. It builds the scenes (Scenes.cs), runs the frames
// and takes the player's taps, sliders, keys and marker sightings as typed commands, one a line.
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using EasyAR;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
	/// <summary>
	/// Set by the quitting handler; Main and the frame loop in Run both check it, so a quit in the
	/// middle of "tick 5" skips the frames left.
	/// </summary>
	public static bool quit;

	static Program()
	{
		// LoadScene clears the objects and then calls this delegate, so it has to be set before
		// Start loads anything.
		Engine.buildScene = Scenes.Build;
		Application.quitting += () => quit = true;
	}

	public static void Main()
	{
		Start();
		string line;
		while (!quit && (line = Console.ReadLine()) != null)
		{
			Run(line);
		}
	}

	// A phone's screen, then the library.
	public static void Start()
	{
		quit = false;
		Screen.width = 1080;
		Screen.height = 1920;
		Screen.dpi = 480f;
		SceneManager.LoadScene("Default_scene");
		// One frame so that every script's OnEnable and Start run before the first command.
		Engine.Frame();
	}

	// Runs one command and then one frame; show and prefs only read, and tick runs its frames.
	public static void Run(string line)
	{
		// A blank line yields no words, so Run returns without running a frame.
		string[] word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		int frames = 1;
		try
		{
			switch (word.FirstOrDefault())
			{
				case null:
					return;
				case "load":
					// Checked first because LoadScene clears every object before an unknown key
					// would throw, which would leave no scene at all.
					SceneManager.LoadScene(Scenes.all.ContainsKey(word[1]) ? word[1] : throw new ArgumentException("no scene " + word[1]));
					break;
				case "tick":
					// "tick 0" or a negative count runs no frame.
					frames = word.Length > 1 ? int.Parse(word[1]) : 1;
					break;
				case "found":
					Get(word[1]).GetComponent<TargetAbstractBehaviour>().Found();
					break;
				case "lost":
					Get(word[1]).GetComponent<TargetAbstractBehaviour>().Lost();
					break;
				case "key":
					Engine.Press(word[1]);
					break;
				case "click":
					Get(word[1]).GetComponent<IPointerClickHandler>().OnPointerClick(new PointerEventData());
					break;
				case "call":
					// The remaining words become floats, e.g. "call EV3_loader Lift_control 0.5"
					// passes 0.5f.
					Call(Get(word[1]), word[2], word.Skip(3).Select(Number).Cast<object>().ToArray());
					break;
				case "drag":
					Drag(Get(word[1]), Number(word[2]));
					break;
				case "screen":
					Screen.width = int.Parse(word[1]);
					Screen.height = int.Parse(word[2]);
					Screen.dpi = Number(word[3]);
					break;
				case "show":
					Show(Get(word[1]));
					return;
				case "prefs":
					foreach (var pref in PlayerPrefs.saved)
					{
						Console.WriteLine(pref.Key + " = " + pref.Value);
					}
					return;
				default:
					throw new ArgumentException("no command " + word[0]);
			}
		}
		catch (Exception e)
		{
			// Reflection wraps a script's exception, so the inner message is the one shown; a
			// failed command runs no frame.
			Console.WriteLine("can't run '" + line + "': " + (e.InnerException ?? e).Message);
			return;
		}
		for (; frames > 0 && !quit; frames--)
		{
			Engine.Frame();
		}
	}

	// Any object of the scene, active or not.
	public static GameObject Get(string name)
	{
		// Unlike GameObject.Find, this reaches inactive objects such as unseen markers; when names
		// repeat, the first object made wins.
		return Engine.objects.FirstOrDefault(g => g.name == name) ?? throw new ArgumentException("no object " + name);
	}

	static float Number(string text)
	{
		// Invariant, because the tests set de-DE, where "0.5" would read as 5.
		return float.Parse(text, CultureInfo.InvariantCulture);
	}

	// A UI event: the public method of the first script on the object that has it.
	static void Call(GameObject target, string method, object[] values)
	{
		foreach (MonoBehaviour script in target.GetComponents<MonoBehaviour>())
		{
			// Only a public method taking nothing, or taking one float when values are given,
			// matches; scripts are tried in the order they were added.
			MethodInfo found = script.GetType().GetMethod(method, values.Length == 0 ? Type.EmptyTypes : new[] { typeof(float) });
			if (found != null)
			{
				found.Invoke(script, values);
				return;
			}
		}
		throw new MissingMethodException(target.name + " has no " + method + (values.Length > 0 ? "(float)" : "()"));
	}

	static void Drag(GameObject target, float x)
	{
		ScrollRect scroll = target.GetComponent<ScrollRect>();
		if (scroll != null)
		{
			// The drag leaves the view moving at the speed of its last frame.
			scroll.velocity = new Vector2((x - scroll.normalizedPosition.x) / Time.deltaTime, 0f);
			// The velocity above needs the old position, so this line comes after it: a drag from
			// 0 to 0.5 at deltaTime 0.02 gives a velocity of 25.
			scroll.normalizedPosition = new Vector2(x, scroll.normalizedPosition.y);
		}
		else
		{
			// Anything else moves its anchored x, which needs a RectTransform like the Character
			// scene's Scroll.
			RectTransform rect = target.transform as RectTransform ?? throw new ArgumentException(target.name + " can't be dragged");
			rect.anchoredPosition = new Vector2(x, rect.anchoredPosition.y);
		}
	}

	static void Show(GameObject target)
	{
		// Active but not activeInHierarchy means an inactive ancestor hides it.
		Console.WriteLine(target.name + (target.activeSelf ? " active" : " inactive") + (target.activeSelf && !target.activeInHierarchy ? ", hidden by its parent" : ""));
		foreach (Component part in target.GetComponents<Component>())
		{
			FieldInfo[] fields = part.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance);
			Console.WriteLine("  " + part.GetType().Name + ": " + string.Join(", ", fields.Select(f => f.Name + " " + Format(f.GetValue(part)))));
		}
	}

	static string Format(object value)
	{
		// Null comes first, Material before the wider Object case, and strings skip the list case
		// so they are not split into characters; 0.6667 prints as 0.667.
		switch (value)
		{
			case null:
				return "none";
			case Material material:
				return material.name + " " + material.color;
			case UnityEngine.Object reference:
				return reference.name;
			case Quaternion rotation:
				return rotation.eulerAngles.ToString();
			case float number:
				return number.ToString("0.###", CultureInfo.InvariantCulture);
			case IEnumerable list when !(value is string):
				return "[" + string.Join(", ", list.Cast<object>().Select(Format)) + "]";
			default:
				return value.ToString();
		}
	}
}
