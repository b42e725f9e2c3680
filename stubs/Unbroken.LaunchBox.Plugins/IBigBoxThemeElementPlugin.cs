// Stand-in for the host's plugin API (LaunchBox's Unbroken.LaunchBox.Plugins.dll): only the members
// that BrareNex's theme elements implement. BigBox calls them; here the example ThemeView does.
using Unbroken.LaunchBox.Plugins.Data;

namespace Unbroken.LaunchBox.Plugins
{
    public interface IBigBoxThemeElementPlugin
    {
        bool OnUp(bool held);

        bool OnDown(bool held);

        bool OnLeft(bool held);

        bool OnRight(bool held);

        bool OnPageUp();

        bool OnPageDown();

        bool OnEnter();

        bool OnEscape();

        void OnSelectionChanged(FilterType filterType, string filterValue, IPlatform platform, IPlatformCategory category, IPlaylist playlist, IGame game);
    }
}
