// Stands in for the game's Unity engine: only the types and members the mod calls.
using System;
using System.Collections.Generic;
using StbImageSharp;

namespace UnityEngine
{
	public class MonoBehaviour
	{
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public class Texture2D
	{
		public int width;
		public int height;
		public int anisoLevel;

		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
		}

		public bool LoadImage(byte[] data)
		{
			try
			{
				// Only the decoded width and height are kept, unlike Unity, which also loads the
				// pixels into the texture.
				ImageResult image = ImageResult.FromMemory(data);
				width = image.Width;
				height = image.Height;
				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}
	}

	public static class Shader
	{
		static Dictionary<string, Texture2D> globalTextures = new Dictionary<string, Texture2D>();

		public static void SetGlobalTexture(string name, Texture2D texture)
		{
			globalTextures[name] = texture;
			Console.WriteLine(String.Format("Shader: {0} set to {1}x{2}, aniso {3}", name, texture.width, texture.height, texture.anisoLevel));
		}

		public static Texture2D GetGlobalTexture(string name)
		{
			Texture2D texture;
			globalTextures.TryGetValue(name, out texture);
			return texture;
		}
	}
}
