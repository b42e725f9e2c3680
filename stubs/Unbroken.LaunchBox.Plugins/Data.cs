// Stand-in for the host's plugin API (LaunchBox's Unbroken.LaunchBox.Plugins.dll): the data types that
// OnSelectionChanged takes, with nothing in them that BrareNex does not use.
namespace Unbroken.LaunchBox.Plugins.Data
{
    public enum FilterType
    {
        None
    }

    public interface IPlatform
    {
    }

    public interface IPlatformCategory
    {
    }

    public interface IPlaylist
    {
    }

    public interface IGame
    {
    }
}
