/*
 * Swaps the game's terrain and water textures for PNG files from the mod's folder once a level has
 * loaded. The mod entry class only supplies the name, description and workshop id. On each level
 * load, the loading extension resolves a folder with getModPath and hands it to replaceTextures.
 * That method checks for each of twelve fixed file names and, for each file found, decodes it and
 * publishes it as a global shader texture, so a missing file leaves the game's own texture in
 * place.
 */
using UnityEngine;
using ICities;
using ColossalFramework.IO;
using ColossalFramework.Steamworks;
using System;
using System.IO;

namespace TerrainTextureReplacer4
{
	public class TerrainTextureReplacerMod2 : IUserMod
	{
		/// <summary>
		/// Compared in getModPath against each subscribed workshop item, to find the folder where
		/// the subscription's files were installed.
		/// </summary>
		public const UInt64 workshop_id = 416966387;
		public string Name
		{
			get { return "Terrain Texture Replacer"; }
		}
		public string Description
		{
			get { return "Replaces terrain textures"; }
		}
	}
	
	public class TerrainTextureLoader4 : LoadingExtensionBase
	{
		/// <summary>
		/// Picks the asset folder in this order: a TerrainTextureReplacer folder under the local
		/// mods path if it exists, otherwise the subscribed workshop item's installed path,
		/// otherwise ".". For example, with the subscription present and no local folder, the
		/// workshop path is returned; with both present, the local folder is returned.
		/// </summary>
		public static String getModPath()
		{
			// Fallback kept when the item is not among the subscriptions; as a relative path it
			// resolves against the process's current working directory.
			String workshop_path = ".";
			PublishedFileId[] subscribedItems = Steam.workshop.GetSubscribedItems();
			for (int i = 0; i < subscribedItems.Length; i++)
			{
				PublishedFileId id = subscribedItems[i];
				if (id.AsUInt64 == TerrainTextureReplacerMod2.workshop_id)
				{
					workshop_path = Steam.workshop.GetSubscribedItemPath(id);
					UnityEngine.Debug.Log("TerrainTextureReplacer: Workshop path: "+workshop_path);
					// Stops at the first subscription whose raw 64-bit id matches.
					break;
				}
			}
			
			string local_path = DataLocation.modsPath + "/TerrainTextureReplacer";
			
			UnityEngine.Debug.Log("TerrainTextureReplacer: "+local_path);
			// Checked after the workshop search, so an existing local folder overrides a
			// subscription even when one was found.
			if (Directory.Exists(local_path))
			{
				UnityEngine.Debug.Log("TerrainTextureReplacer: Local path exists, looking for assets here: "+local_path);
				return local_path;
			}
			
			return workshop_path;
		}
		
		/// <summary>
		/// Runs for every load mode, so the files are read from disk and published again on each
		/// level load.
		/// </summary>
		public override void OnLevelLoaded(LoadMode mode)
		{
			TerrainTextureReplacer4.replaceTextures(TerrainTextureLoader4.getModPath());
		}
	}
	
	public class TerrainTextureReplacer4 : UnityEngine.MonoBehaviour
	{
		/// <summary>
		/// Every block repeats the same steps for one file name and one shader property. An absent
		/// file is skipped, and that property keeps whatever texture it already had.
		/// </summary>
		public static void replaceTextures(String path)
		{
			if(File.Exists(String.Format(path + "/cliff_texture.png", new object[0]))) {
				// The 1x1 size is only a starting value, because LoadImage replaces both the size
				// and the contents with those of the decoded image.
				Texture2D newCliffTexture = new Texture2D(1, 1);
				newCliffTexture.LoadImage(File.ReadAllBytes(String.Format(path + "/cliff_texture.png", "cliff_texture")));
				// Anisotropic filtering keeps the texture sharper on surfaces seen at shallow
				// angles, such as slopes viewed from a low camera.
				newCliffTexture.anisoLevel = 8;
				// Sets the texture for every shader that reads this property name, rather than on
				// a single material.
				Shader.SetGlobalTexture("_TerrainCliffDiffuse", newCliffTexture);
			}
			if(File.Exists(String.Format(path + "/cliffsand_normal.png", new object[0]))) {
				Texture2D newNormalTexture = new Texture2D(1, 1);
				newNormalTexture.LoadImage(File.ReadAllBytes(String.Format(path + "/cliffsand_normal.png", "cliffsand_normal")));
				newNormalTexture.anisoLevel = 8;
				Shader.SetGlobalTexture("_TerrainCliffSandNormal", newNormalTexture);
			}
			if(File.Exists(String.Format(path + "/grass_texture.png", new object[0]))) {
				Texture2D newGrassTexture = new Texture2D(1, 1);
				newGrassTexture.LoadImage(File.ReadAllBytes(String.Format(path + "/grass_texture.png", "grass_texture")));
				newGrassTexture.anisoLevel = 8;
				Shader.SetGlobalTexture("_TerrainGrassDiffuse", newGrassTexture);
			}
			if(File.Exists(String.Format(path + "/ruined_texture.png", new object[0]))) {
				Texture2D newRuinedTexture = new Texture2D(1, 1);
				newRuinedTexture.LoadImage(File.ReadAllBytes(String.Format(path + "/ruined_texture.png", "ruined_texture")));
				newRuinedTexture.anisoLevel = 8;
				Shader.SetGlobalTexture("_TerrainRuinedDiffuse", newRuinedTexture);
			}
			if(File.Exists(String.Format(path + "/pavement_texture.png", new object[0]))) {
				Texture2D newPavementTexture = new Texture2D(1, 1);
				newPavementTexture.LoadImage(File.ReadAllBytes(String.Format(path + "/pavement_texture.png", "pavement_texture")));
				newPavementTexture.anisoLevel = 8;
				Shader.SetGlobalTexture("_TerrainPavementDiffuse", newPavementTexture);
			}
			if(File.Exists(String.Format(path + "/gravel_texture.png", new object[0]))) {
				Texture2D newGravelTexture = new Texture2D(1, 1);
				newGravelTexture.LoadImage(File.ReadAllBytes(String.Format(path + "/gravel_texture.png", "gravel_texture")));
				newGravelTexture.anisoLevel = 8;
				Shader.SetGlobalTexture("_TerrainGravelDiffuse", newGravelTexture);
			}
			if(File.Exists(String.Format(path + "/ore_texture.png", new object[0]))) {
				Texture2D newOreTexture = new Texture2D(1, 1);
				newOreTexture.LoadImage(File.ReadAllBytes(String.Format(path + "/ore_texture.png", "ore_texture")));
				newOreTexture.anisoLevel = 8;
				Shader.SetGlobalTexture("_TerrainOreDiffuse", newOreTexture);
			}
			if(File.Exists(String.Format(path + "/oil_texture.png", new object[0]))) {
				Texture2D newOilTexture = new Texture2D(1, 1);
				newOilTexture.LoadImage(File.ReadAllBytes(String.Format(path + "/oil_texture.png", "oil_texture")));
				newOilTexture.anisoLevel = 8;
				Shader.SetGlobalTexture("_TerrainOilDiffuse", newOilTexture);
			}
			if(File.Exists(String.Format(path + "/sand_texture.png", new object[0]))) {
				Texture2D newSandTexture = new Texture2D(1, 1);
				newSandTexture.LoadImage(File.ReadAllBytes(String.Format(path + "/sand_texture.png", "sand_texture")));
				newSandTexture.anisoLevel = 8;
				Shader.SetGlobalTexture("_TerrainSandDiffuse", newSandTexture);
			}
			if(File.Exists(String.Format(path + "/water_normal.png", new object[0]))) {
				Texture2D newWaterTexture = new Texture2D(1, 1);
				newWaterTexture.LoadImage(File.ReadAllBytes(String.Format(path + "/water_normal.png", "water_normal")));
				newWaterTexture.anisoLevel = 8;
				Shader.SetGlobalTexture("_TerrainWaterNormal", newWaterTexture);
			}
			if(File.Exists(String.Format(path + "/waterfoam_texture.png", new object[0]))) {
				Texture2D newWaterFoamTexture = new Texture2D(1, 1);
				newWaterFoamTexture.LoadImage(File.ReadAllBytes(String.Format(path + "/waterfoam_texture.png", "waterfoam_texture")));
				newWaterFoamTexture.anisoLevel = 8;
				Shader.SetGlobalTexture("_WaterFoam", newWaterFoamTexture);
			}
			if(File.Exists(String.Format(path + "/waterarrow_texture.png", new object[0]))) {
				Texture2D newWaterArrowTexture = new Texture2D(1, 1);
				newWaterArrowTexture.LoadImage(File.ReadAllBytes(String.Format(path + "/waterarrow_texture.png", "waterarrow_texture")));
				newWaterArrowTexture.anisoLevel = 8;
				Shader.SetGlobalTexture("_WaterArrow", newWaterArrowTexture);
			}
		}
	}
}
