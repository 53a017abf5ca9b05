// Stands in for the game's ColossalFramework: its Mods folder and its Steam workshop, whose
// subscribed items are the numbered folders under a content folder, as Steam keeps them on disk.
using System;
using System.Collections.Generic;
using System.IO;

namespace ColossalFramework.IO
{
	public static class DataLocation
	{
		public static string modsPath;
	}
}

namespace ColossalFramework.Steamworks
{
	public struct PublishedFileId
	{
		public PublishedFileId(UInt64 id)
		{
			AsUInt64 = id;
		}

		public UInt64 AsUInt64 { get; }
	}

	public class Workshop
	{
		public string contentPath;

		public PublishedFileId[] GetSubscribedItems()
		{
			List<PublishedFileId> items = new List<PublishedFileId>();
			if (contentPath != null && Directory.Exists(contentPath))
			{
				foreach (string folder in Directory.GetDirectories(contentPath))
				{
					UInt64 id;
					if (UInt64.TryParse(Path.GetFileName(folder), out id))
					{
						items.Add(new PublishedFileId(id));
					}
				}
			}
			return items.ToArray();
		}

		public string GetSubscribedItemPath(PublishedFileId id)
		{
			return Path.Combine(contentPath, id.AsUInt64.ToString());
		}
	}

	public static class Steam
	{
		public static Workshop workshop = new Workshop();
	}
}
