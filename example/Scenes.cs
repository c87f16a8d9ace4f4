// The host's scenes, built in code as the Unity scenes would hold them: the named objects that the
// scripts find, their scripts in scene order, elements, sounds, colliders, layers and bodies.
using System.Reflection;
using UnityEngine;

namespace Host
{
	public static class Scenes
	{
		/// <summary>Fills each unset public object field of the script with the scene's object of
		/// the field's name, as a scene file links them.</summary>
		public static void Bind(MonoBehaviour script)
		{
			foreach (var field in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
			{
				var found = GameObject.Find(field.Name);
				if (found == null || field.GetValue(script) != null)
					continue;
				if (field.FieldType == typeof(GameObject))
					field.SetValue(script, found);
				else if (typeof(Component).IsAssignableFrom(field.FieldType))
					field.SetValue(script, found.GetComponent(field.FieldType));
			}
		}

		private static GameObject Make(string name, float x, float y, float z = 0)
		{
			var made = new GameObject(name);
			made.transform.position = new Vector3(x, y, z);
			return made;
		}

		/// <summary>A screen element at viewport (x, y) with the given pixel inset and alpha.</summary>
		private static void Element(string name, float x, float y, float alpha, Rect inset = default)
		{
			var element = Make(name, x, y).AddComponent<GUITexture>();
			element.pixelInset = inset;
			element.color.a = alpha;
		}

		private static void Script<T>(string name) where T : MonoBehaviour, new()
		{
			var holder = Make(name, 0, 0);
			holder.AddComponent<AudioSource>();
			holder.AddComponent<T>();
		}

		/// <summary>A box collider of the given size on a layer, solid or a trigger.</summary>
		private static GameObject Box(string name, int layer, float x, float y, float z, float width, float height, float depth, bool isTrigger = false)
		{
			var box = Make(name, x, y, z);
			box.layer = layer;
			box.transform.localScale = new Vector3(width, height, depth);
			box.AddComponent<Collider>().isTrigger = isTrigger;
			return box;
		}

		/// <summary>Scene 0: play, options and exit down the left; the options panel's ok1..ok3 and
		/// back to the right of them.</summary>
		public static void Menu()
		{
			Script<menu>("Menu");
			Make("options_pos", -1, 0);
			Element("maine", 0, 0, 1);
			Element("maine2", 0, 0, 0.5f);
			Element("logo_m", 0.3f, 0.75f, 1);
			Element("options_main", 0, 0, 0.5f);
			Element("play", 0, 0, 1);
			Element("options", 0, 0, 1);
			Element("exit", 0, 0, 1);
			Element("ok1", 0.55f, 0.7f, 1, new Rect(0, 0, 120, 60));
			Element("ok2", 0.55f, 0.55f, 1, new Rect(0, 0, 120, 60));
			Element("ok3", 0.55f, 0.4f, 1, new Rect(0, 0, 120, 60));
			Element("back", 0.8f, 0.1f, 1);
			Element("bp", 0, 0, 0);
			Make("guitext", 0, 0).AddComponent<GUIText>().pixelOffset = new Vector2(0, -1000);
		}

		/// <summary>Scene 1: n1..n18 in a grid of six by three, L and R at the top corners, back at
		/// the bottom left.</summary>
		public static void Levels()
		{
			Script<levels>("Levels");
			Element("sewer", 0, 0, 0);
			Element("egypt", 0, 0, 0);
			for (int n = 1; n <= 18; n++)
				Element("n" + n, (n - 1) % 6 * 0.15f, 1 - (n - 1) / 6 * 0.25f, 0);
			Element("L", 0, 1, 1);
			Element("R", 1, 1, 1);
			Element("back", 0, 0, 1);
			Element("bp", 0, 0, 0);
			Make("guitext", 0, 0).AddComponent<GUIText>().pixelOffset = new Vector2(0, -1000);
		}

		/// <summary>Scenes 2..37 share one layout: a floor from starte (x 0) to exit (x 14) with a
		/// gap at x 6..8 over a pit, where the hero falls unless an object fills it; two movable
		/// objects hang above, the box that fits the gap and the cube that the lamp sits on.</summary>
		public static void Level()
		{
			Make("GUI", 0, 0).AddComponent<GUI>();
			Script<moveobjects>("Controls");
			Script<start>("Music");
			Make("Start_bool", 0, 0);
			Make("winner", 0, 0);
			Make("Gravi", 0, 0);
			Make("tap", 0, 0);
			Make("tap2", 0, 0);
			Make("_Triger", 0, 0);
			Make("starte", 0, 1.3f);
			Make("exit", 14, 1.3f);
			Make("up", 0, 10);
			Make("down", 0, -2);
			foreach (var particles in new[] { "ParSyst", "ParSyst2", "ParSyst3", "ParSyst11", "ParSyst22", "ParSyst33" })
				Make(particles, 0, 900);
			var hero = Box("HERO", 2, 1.6f, 1.3f, 0, 0.6f, 0.6f, 0.6f);
			hero.AddComponent<Rigidbody>().isKinematic = true;
			hero.AddComponent<AudioSource>();
			hero.AddComponent<MoveHero>();
			Make("CameraPivot", 7, 3).AddComponent<CameraMove>();
			Make("Main Camera", 7, 3, -10).AddComponent<Camera>();
			Box("Plane", 0, 7, 3, 5, 200, 200, 1);
			Box("DragPlane", 8, 7, 3, 1, 200, 200, 0.1f);
			Box("floor1", 2, 2.5f, 0.5f, 0, 7, 1, 1);
			Box("floor2", 2, 11.5f, 0.5f, 0, 7, 1, 1);
			Box("pit", 2, 7, -1, 0, 2, 2, 1);
			foreach (var movable in new[] { Box("box", 0, 3, 4.5f, 0, 1.6f, 1, 1), Box("cube", 0, 11, 4.5f, 0, 1, 1, 1) })
			{
				movable.AddComponent<Rigidbody>().isKinematic = true;
				movable.AddComponent<Renderer>();
				movable.AddComponent<Gravity>();
			}
			Box("zone", 2, 0.5f, 3.5f, 0, 2, 2, 1, true).AddComponent<qw>();
			Make("lamp", 11, 4.5f).AddComponent<lamp>();
			Make("water", 7, -2).AddComponent<WaterRotate>();
			Make("water2", 7, -2.5f).AddComponent<WaterRotate2>();
			Element("start", 0, 0, 0.25f, new Rect(20, 20, 140, 80));
			Element("grav", 0, 0, 0.25f, new Rect(180, 20, 140, 80));
			Element("stop", 0, 0, 0, new Rect(340, 20, 140, 80));
			Element("menu", 0, 0, 0.25f, new Rect(1140, 620, 120, 80));
			Element("win", 0.5f, 0.5f, 0);
			foreach (var hidden in new[] { "resume", "restart", "main_menu", "next_level", "_exit", "black_pixel", "hit", "rotate" })
				Element(hidden, 0, 0, 0);
		}
	}
}
