using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The game as the example starts it, with PlayerPrefs in a file of the tests' own and what it prints kept.
public class Game
{
	public Host host;
	public StringWriter output = new StringWriter();

	public Game(bool fresh = true)
	{
		PlayerPrefs.path = Path.Combine(Path.GetTempPath(), "werewolf-tests-prefs.txt");
		if (fresh) PlayerPrefs.DeleteAll();
		UnityEngine.Random.InitState(7);
		Console.SetOut(output);
		host = new Host();
	}

	public GameController gc => host.gc;
	public PlayerData pd => host.gc.playerData;
	public Transform player => host.gc.pltr;

	public string Run(params string[] commands)
	{
		int start = output.GetStringBuilder().Length;
		foreach (string command in commands) host.Command(command);
		return output.ToString().Substring(start);
	}

	public static int Count(ItemType type)
	{
		return InventoryBackpack.Instance.Count(type);
	}
}
