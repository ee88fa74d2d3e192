/*
 * Restores both switches from device preferences when the page is built, then keeps those
 * preferences updated as the user flips them. The theme switch applies a theme through
 * ThemeManager and stores "Dark" or "Light"; the notification switch stores "on" or "off" through
 * Operationnotificationcheck.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using Xamarin.Essentials;

namespace ELBETOR.VALVOTEC
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Settings : ContentPage
    {
        public Settings()
        {
            InitializeComponent();

            string switchthemecheck = Preferences.Get("switchthemechange", "");
            string operationnotificationcheck = Preferences.Get("operationnotification", "");
            

            // The theme switch is set before its Toggled handler is attached, so restoring it
            // neither reapplies the theme nor rewrites the preference.
            if (switchthemecheck == "Dark")
            {
                switchtheme.IsToggled = true;
            }
            else
            {
                switchtheme.IsToggled = false;
            }

            switchtheme.Toggled += (object sender, ToggledEventArgs e) =>
            {
                if (switchtheme.IsToggled)
                {
                    ThemeManager.ChangeTheme(ThemeManager.Themes.Dark);
                    Preferences.Set("switchthemechange", "Dark");
                }
                else
                {
                    ThemeManager.ChangeTheme(ThemeManager.Themes.Light);
                    Preferences.Set("switchthemechange", "Light");
                }
                
            };


            onnotification.Toggled += (object sender, ToggledEventArgs e) =>
            {
                Operationnotificationcheck();
            };


            // On first run the key is empty, so the switch's XAML default (on) is saved as "on";
            // the local string stays empty, and the default case below still turns the switch on.
            if (operationnotificationcheck == "")
            {
                Operationnotificationcheck();
            }

            switch (operationnotificationcheck)
            {
                case "on":
                    onnotification.IsToggled = true;
                    break;
                case "off":
                    onnotification.IsToggled = false;
                    break;
                // Any unrecognised stored value also turns the switch on.
                default:
                    onnotification.IsToggled = true;
                    break;
            }
        }
        /// <summary>
        /// Saves the notification switch's current state as "on" or "off". It runs on each toggle
        /// and once on first run.
        /// </summary>
        void Operationnotificationcheck()
        {
            if (onnotification.IsToggled)
            {
                Preferences.Set("operationnotification", "on");
            }
            else
            {
                Preferences.Set("operationnotification", "off");
            }
        }
    }
}
