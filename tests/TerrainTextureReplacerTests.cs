/*
 * Runs TerrainTextureLoader4 against the stubs: each test points DataLocation.modsPath and the
 * stub workshop's content folder at new temp folders, fills them, then calls the loader. The first
 * test runs a level load and reads back the textures the stub Shader recorded. The second test
 * adds folders step by step and checks which one getModPath picks.
 */
using System;
using System.IO;
using ColossalFramework.IO;
using ColossalFramework.Steamworks;
using ICities;
using UnityEngine;
using Xunit;

namespace TerrainTextureReplacer4.Tests
{
	public class TerrainTextureReplacerTests
	{
		// A 4x2 and a 2x3 grey PNG.
		const string png4x2 = "iVBORw0KGgoAAAANSUhEUgAAAAQAAAACCAAAAABawyK/AAAADklEQVR42mNoAAIGEAEAFAoEAfXmzZEAAAAASUVORK5CYII=";
		const string png2x3 = "iVBORw0KGgoAAAANSUhEUgAAAAIAAAADCAAAAACcgYFdAAAADUlEQVR42mNoaGAAIwANiQMB6UHnOwAAAABJRU5ErkJggg==";

		[Fact]
		public void LevelLoadReplacesTheTexturesWhosePngIsInTheLocalFolder()
		{
			string mods = Directory.CreateTempSubdirectory().FullName;
			string local = Directory.CreateDirectory(mods + "/TerrainTextureReplacer").FullName;
			File.WriteAllBytes(local + "/grass_texture.png", Convert.FromBase64String(png4x2));
			File.WriteAllBytes(local + "/water_normal.png", Convert.FromBase64String(png2x3));
			DataLocation.modsPath = mods;
			// A null content path makes the stub workshop list no items, so only the local folder
			// can supply PNGs.
			Steam.workshop.contentPath = null;

			new TerrainTextureLoader4().OnLevelLoaded(LoadMode.LoadGame);

			Texture2D grass = Shader.GetGlobalTexture("_TerrainGrassDiffuse");
			Texture2D water = Shader.GetGlobalTexture("_TerrainWaterNormal");
			// Width and height come from the PNG headers, and the expected anisoLevel of 8 must be
			// set by the loader.
			Assert.Equal(new[] { 4, 2, 8 }, new[] { grass.width, grass.height, grass.anisoLevel });
			Assert.Equal(new[] { 2, 3, 8 }, new[] { water.width, water.height, water.anisoLevel });
			// No sand PNG was written, so this global must stay unset.
			Assert.Null(Shader.GetGlobalTexture("_TerrainSandDiffuse"));
		}

		[Fact]
		public void ModPathIsTheLocalFolderElseTheWorkshopItemElseTheCurrentFolder()
		{
			string mods = Directory.CreateTempSubdirectory().FullName;
			string content = Directory.CreateTempSubdirectory().FullName;
			DataLocation.modsPath = mods;
			Steam.workshop.contentPath = content;
			// With no local folder and no numbered item folders, the fallback is the current
			// folder.
			Assert.Equal(".", TerrainTextureLoader4.getModPath());

			// The stub lists any numeric folder as an item, but "123" must not be chosen.
			Directory.CreateDirectory(content + "/123");
			string item = Directory.CreateDirectory(content + "/416966387").FullName;
			Assert.Equal(item, TerrainTextureLoader4.getModPath());

			Directory.CreateDirectory(mods + "/TerrainTextureReplacer");
			// Once the local folder exists it wins over the item, and the path must match this
			// exact string.
			Assert.Equal(mods + "/TerrainTextureReplacer", TerrainTextureLoader4.getModPath());
		}
	}
}
