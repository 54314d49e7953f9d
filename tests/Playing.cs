using System.Linq;
using UnityEngine;

/// <summary>A host for each test, with the steps the level tests share.</summary>
public abstract class Playing
{
	protected readonly Host host = new Host();

	protected static int Count(string name) { return Engine.Objects.Count(g => g.name == name); }

	protected static GameObject[] Monsters { get { return GameObject.FindGameObjectsWithTag("ground"); } }

	/// <summary>Plays Level1 in that mode until the intro has ended.</summary>
	protected void Play(int mode = 1)
	{
		GlobalVars.level = 1;
		GlobalVars.mode = mode;
		host.Go("Level1");
		host.Wait(4);
	}

	protected void Build(string place, string colour)
	{
		host.Click(place);
		host.Click(colour);
	}

	/// <summary>Runs frames until the condition holds or that much game time has passed; true when it holds.</summary>
	protected static bool Until(System.Func<bool> condition, float seconds)
	{
		float end = UnityEngine.Time.time + seconds;
		while (!condition())
		{
			if (UnityEngine.Time.time > end) return false;
			Engine.Frame();
		}
		return true;
	}
}
