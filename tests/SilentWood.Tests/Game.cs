using System;
using System.IO;
using UnityStandIn;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Plays the game as a player does: the scene that Main builds, run by the stand-in's player, with taps and waits.
public static class Game
{
	public static string DataFolder;

	// A new game on a machine that has never run it: an empty data folder, a fixed random seed.
	public static void NewGame()
	{
		// A fresh folder for each game, so saves never carry over from another test.
		DataFolder = Path.Combine(Path.GetTempPath(), "silentwood-tests", Guid.NewGuid().ToString("N"));
		Environment.SetEnvironmentVariable("SILENTWOOD_DATA", DataFolder);
		// A fixed seed makes visitors and finds repeat from run to run.
		UnityEngine.Random.seed = 7;
		Player.Register(Main.BuildScene);
		Player.Wait(0.5f);
	}

	// A new game past the intro: the start button tapped, the main view showing.
	public static void StartGame()
	{
		NewGame();
		// 30 s takes the intro through to the start button.
		Wait(30f);
		Tap(S(LanguageManager.StringKey.SP_A_DARK_ROOM));
	}

	// The program started again on the same machine.
	public static void Restart()
	{
		Player.Load();
		Player.Wait(0.5f);
	}

	public static void Tap(string text)
	{
		// On failure, the message lists every label on the screen.
		Assert.True(Player.Tap(text), "no label contains \"" + text + "\" on the screen:\n" + Screen());
	}

	public static void Wait(float seconds)
	{
		Player.Wait(seconds);
	}

	public static bool Shows(string text)
	{
		foreach (Label label in Player.Labels)
		{
			// Matches part of a label, ignoring case.
			if (label.text.IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0)
				return true;
		}
		return false;
	}

	public static string Screen()
	{
		return string.Join("\n", System.Linq.Enumerable.Select(Player.Labels, label => label.text));
	}

	public static int Stock(SupplyManager.SUPPLY supply)
	{
		return SupplyManager.Instance.GetSupplyCount(supply);
	}

	public static string S(LanguageManager.StringKey key)
	{
		return LanguageManager.Instance.StringForKey(key);
	}
}
