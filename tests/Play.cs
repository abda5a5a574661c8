// Plays the game through the example's scenes and typed commands, as a player does.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Program and Engine state is static and shared, hence no parallel test runs.
/// </summary>
static class Play
{
	public static StringWriter log;

	public static void Start()
	{
		// A new empty temporary folder per Start, so saves from an earlier test are not found.
		Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", Directory.CreateTempSubdirectory().FullName);
		// Tests read this log for printed text and for exceptions.
		Console.SetOut(log = new StringWriter());
		Program.Start();
	}

	public static void NewGame()
	{
		Start();
		Run("click New Game");
	}

	// New game, then the setup, then a walk north from the entrance into the Slime.
	public static void MeetSlime(Action setup = null)
	{
		NewGame();
		// The setup runs after New Game, which resets the player and world data it would otherwise
		// lose.
		setup?.Invoke();
		Walk("Vertical", 1, 0.3f);
		Assert.Equal(2, Engine.loadedScene);
	}

	public static void Run(params string[] commands)
	{
		foreach (var command in commands)
			Program.Command(command);
	}

	// Holds the axis for the given time, then lets go and waits for the player to stand on a tile.
	public static void Walk(string axis, int direction, float seconds) =>
		Run("axis " + axis + " " + direction, "wait " + seconds, "axis " + axis + " 0", "wait 0.4");

	// Picks up every item: south of the entrance, then east along the row of items.
	public static void PickUpAll()
	{
		Walk("Vertical", -1, 0.2f);
		Walk("Horizontal", 1, 2.5f);
	}

	public static GameObject Find(string name) => Engine.SceneObjects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
	public static bool Shows(string text) => Engine.SceneObjects.Any(o => o.activeInHierarchy && o.GetComponent<Text>()?.text == text);
	public static string Text(string name) => Find(name)?.GetComponent<Text>().text;
	public static Vector3 Player => Find("Player").transform.position;
	public static PlayerData Data => PlayerData.Instance;
	public static InventorySlot Slot(InventoryObject inventory, ItemObject item) => inventory.Container.Items.SingleOrDefault(s => s.item == item);
}
