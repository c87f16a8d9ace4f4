// The host in the Unity engine's place: loads the scenes that Scenes.cs builds, runs the scripts'
// lifecycle frame by frame as the engine does, and plays touches read from standard input.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using Object = UnityEngine.Object;

namespace Host
{
	public static class Game
	{
		/// <summary>The build order: 0 "menu", 1 "levels", then levels "1".."36" at 2..37.</summary>
		public static readonly string[] BuildOrder =
			new[] { "menu", "levels" }.Concat(Enumerable.Range(1, 36).Select(n => n.ToString())).ToArray();

		public static TextWriter Out = Console.Out;

		public static bool Quit;

		/// <summary>Scene 0 on a 1280x720 screen with no saved prefs.</summary>
		public static void Begin()
		{
			PlayerPrefs.DeleteAll();
			Screen.width = 1280;
			Screen.height = 720;
			QualitySettings.masterTextureLimit = 0;
			Application.quitting = Quit = false;
			Load(0);
		}

		public static void Load(int index)
		{
			Object.scene.Clear();
			Application.loadedLevel = index;
			if (index == 0)
				Scenes.Menu();
			else if (index == 1)
				Scenes.Levels();
			else
				Scenes.Level();
			Out.WriteLine("scene " + BuildOrder[index]);
			foreach (var script in Object.FindObjectsOfType<MonoBehaviour>())
				Scenes.Bind(script);
			foreach (var gameObject in Object.scene.ToArray())
				gameObject.SendMessage("Main");
			foreach (var gameObject in Object.scene.ToArray())
				gameObject.SendMessage("Start");
		}

		/// <summary>One frame with the given touches, in the engine's order.</summary>
		public static void Frame(params Vector2[] touches)
		{
			Input.touches = touches.Select(p => new Touch { position = p }).ToArray();
			Time.deltaTime = 1 / 60f;
			Time.time += Time.deltaTime;
			Physics.Simulate(Time.deltaTime);
			foreach (var gameObject in Object.scene.ToArray())
				gameObject.SendMessage("Update");
			foreach (var gameObject in Object.scene.ToArray())
				gameObject.SendMessage("OnGUI");
			Object.DestroyDue();
			var request = Application.levelToLoad;
			Application.levelToLoad = null;
			if (Application.quitting)
			{
				Quit = true;
				Out.WriteLine("quit");
			}
			else if (request is string name && BuildOrder.Contains(name))
				Load(Array.IndexOf(BuildOrder, name));
			else if (request is int index && index < BuildOrder.Length)
				Load(index);
		}

		/// <summary>A line of touch positions "x y" (or "x y x y"), empty for none, optionally
		/// ending in "*N" to hold it N frames; "show" prints the scene; a line starting with "#" is a
		/// comment.</summary>
		public static void Play(string line)
		{
			line = line.Trim();
			if (line.StartsWith("#"))
				return;
			if (line == "show")
			{
				Show();
				return;
			}
			var parts = line.Split('*');
			int frames = parts.Length > 1 ? int.Parse(parts[1]) : 1;
			var n = parts[0].Split(' ', StringSplitOptions.RemoveEmptyEntries).Select(s => float.Parse(s, CultureInfo.InvariantCulture)).ToArray();
			var touches = Enumerable.Range(0, n.Length / 2).Select(i => new Vector2(n[2 * i], n[2 * i + 1])).ToArray();
			for (int f = 0; f < frames && !Quit; f++)
				Frame(touches);
		}

		/// <summary>Prints the scene's name, the saved prefs and texture limit, each screen element
		/// with alpha above 0, then every other object: where it is, how it is turned, and its body,
		/// trigger, colour and sound; an object with nothing but its place is a "flag".</summary>
		public static void Show()
		{
			Out.WriteLine("show " + BuildOrder[Application.loadedLevel] + " prefs"
				+ string.Concat(new[] { "level", "sounds", "lowtex", "videff", "opti" }.Select(k => " " + k + "=" + PlayerPrefs.GetInt(k)))
				+ " masterTextureLimit=" + QualitySettings.masterTextureLimit);
			foreach (var t in Object.FindObjectsOfType<GUITexture>().Where(t => t.color.a > 0))
			{
				var rect = t.screenRect;
				Out.WriteLine("  gui " + t.name + " rect " + F(rect.x, rect.y, rect.width, rect.height)
					+ " color " + F(t.color.r, t.color.g, t.color.b, t.color.a));
			}
			foreach (var g in Object.scene.Where(g => g.GetComponent<GUITexture>() == null && g.GetComponent<GUIText>() == null))
			{
				Vector3 at = g.transform.position, turned = g.transform.eulerAngles;
				var line = "  " + (g.GetComponents<Component>().Length == 1 ? "flag " : "") + g.name + " at " + F(at.x, at.y, at.z);
				if (turned.x != 0 || turned.y != 0 || turned.z != 0)
					line += " turned " + F(turned.x, turned.y, turned.z);
				var body = g.GetComponent<Rigidbody>();
				if (body != null)
					line += " body" + (body.isKinematic ? " kinematic" : "") + (body.useGravity ? "" : " no-gravity");
				var collider = g.GetComponent<Collider>();
				if (collider != null && collider.isTrigger)
					line += " trigger" + (g.GetComponent<Trigger>() != null ? " with Trigger" : "");
				var renderer = g.GetComponent<Renderer>();
				if (renderer != null)
				{
					var color = renderer.material.color;
					line += " color " + F(color.r, color.g, color.b, color.a) + " " + renderer.material.shader.name;
				}
				var audio = g.GetComponent<AudioSource>();
				if (audio != null && audio.isPlaying)
					line += " sound playing";
				Out.WriteLine(line);
			}
		}

		private static string F(params float[] values)
		{
			return string.Join(" ", values.Select(v => Math.Round(v, 2).ToString(CultureInfo.InvariantCulture)));
		}

		public static void Main()
		{
			Begin();
			string line;
			while (!Quit && (line = Console.ReadLine()) != null)
				Play(line);
		}
	}
}
