// Stands in for the game's ICities modding API: only the types and members the mod calls.
namespace ICities
{
	public interface IUserMod
	{
		string Name { get; }
		string Description { get; }
	}

	public enum LoadMode
	{
		LoadGame
	}

	public class LoadingExtensionBase
	{
		public virtual void OnLevelLoaded(LoadMode mode)
		{
		}
	}
}
