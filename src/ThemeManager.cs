/*
 * Swaps the app's colour set between ThemeResources/LightTheme and DarkTheme, remembers which one
 * is in use, and tells the native side through INativeServices.
 */
using ELBETOR.Dependencies;
using ELBETOR.ThemeResources;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace ELBETOR
{
    public static class ThemeManager
    {
        public enum Themes
        {
            Light,
            Dark
        }

        /// <summary>
        /// Only ChangeTheme writes this, so it reads Light until LoadTheme or ChangeTheme has run.
        /// </summary>
        static Themes currentTheme = Themes.Light;

        public static void LoadTheme()
        {
            // A stored value other than "Dark" gives Light, and so does a missing key, which reads
            // as the empty default.
            ChangeTheme(Preferences.Get("switchthemechange", "") == "Dark" ? Themes.Dark : Themes.Light);
        }

        public static void ChangeTheme(Themes theme)
        {
            var mergedDictionaries = Application.Current.Resources.MergedDictionaries;
            // Clearing first keeps just one theme dictionary merged, and it also drops any other
            // merged dictionary.
            mergedDictionaries.Clear();
            if (theme == Themes.Dark)
                mergedDictionaries.Add(new DarkTheme());
            else
                mergedDictionaries.Add(new LightTheme());
            currentTheme = theme;
            // DependencyService.Get returns null when no INativeServices is registered, and this
            // call then throws.
            DependencyService.Get<INativeServices>().OnThemeChanged(theme);
        }

        public static Themes CurrentTheme()
        {
            return currentTheme;
        }
    }
}
