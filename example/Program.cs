// Plays the game's part: lists the mod, then loads a saved city.
// Usage: <Mods folder> [<workshop content folder>]
using System;
using ColossalFramework.IO;
using ColossalFramework.Steamworks;
using ICities;
using TerrainTextureReplacer4;

public class Program
{
	public static void Main(String[] args)
	{
		// The Mods folder argument is required; Main fails without it.
		DataLocation.modsPath = args[0];
		// With no second argument, no workshop items are found.
		Steam.workshop.contentPath = args.Length > 1 ? args[1] : null;

		IUserMod mod = new TerrainTextureReplacerMod2();
		Console.WriteLine(String.Format("{0}: {1}", mod.Name, mod.Description));

		new TerrainTextureLoader4().OnLevelLoaded(LoadMode.LoadGame);
	}
}
