/*
 * Contract for native code to react when the app switches to a given theme.
 */
using Xamarin.Essentials;

namespace ELBETOR.Dependencies
{
    public interface INativeServices
    {
        void OnThemeChanged(ThemeManager.Themes theme);
    }
}
