using System.IO;
using System.Linq;
using Host;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Drives the host as its start does: from scene 0 with no prefs, lines of touches.</summary>
public abstract class Play
{
	protected readonly StringWriter Printed = new StringWriter();

	protected Play()
	{
		Time.time = 0;
		Game.Out = Printed;
		Game.Begin();
	}

	protected static void Do(params string[] lines)
	{
		foreach (var line in lines)
			Game.Play(line);
	}

	protected static GameObject Find(string name)
	{
		return GameObject.Find(name);
	}

	protected static Vector3 At(string name)
	{
		return Find(name).transform.position;
	}

	protected static Color Tint(string element)
	{
		return Find(element).GetComponent<GUITexture>().color;
	}

	protected static T Part<T>(string name) where T : Component
	{
		return Find(name).GetComponent<T>();
	}

	/// <summary>Loads a scene by build index after saving the given prefs over the menu's
	/// defaults; level 1 is index 2.</summary>
	protected static void Load(int index, params (string, int)[] prefs)
	{
		foreach (var (key, value) in prefs)
			PlayerPrefs.SetInt(key, value);
		Game.Load(index);
	}
}

public class SessionTests : Play
{
	[Fact]
	public void SampleSessionWinsLevelOneAndLoadsTheNext()
	{
		Do(File.ReadAllLines("session.txt"));
		Assert.Equal(2, PlayerPrefs.GetInt("level"));
		var scenes = Printed.ToString().Split('\n').Where(l => l.StartsWith("scene ")).Select(l => l.Trim());
		Assert.Equal(new[] { "scene menu", "scene levels", "scene 1", "scene 2" }, scenes);
	}
}
