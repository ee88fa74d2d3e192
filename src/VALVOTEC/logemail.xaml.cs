/*
 * Shows login and register, or a signed-in view with switch and logout when the stored email
 * preference is non-empty. The constructor checks that preference only once, so logout replaces
 * the page with a new instance to run the check again.
 */
using Newtonsoft.Json;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Essentials;
namespace ELBETOR.VALVOTEC
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class logemail : ContentPage
    {
        public logemail()
        {
            InitializeComponent();
            login.Clicked += (sender, e) =>
            {
                Navigation.PushAsync(new loginandswitch());
                // Removing this page after the push leaves the login page in its place on the
                // stack.
                Navigation.RemovePage(this);
            };
            register.Clicked += (sender, e) =>
            {
                Browser.OpenAsync("http://irrigation-portal.example/login&register/register.php");
            };
            if (Preferences.Get("emailuserkey", "") != "")
            {
                loginalert.IsVisible = true;
                login.IsVisible = false;
                switchaccount.IsVisible = true;
                logout.IsVisible = true;
            }
             switchaccount.Clicked += (sender, e) =>
             {
                 // Unlike login, this page stays on the stack beneath.
                 Navigation.PushAsync(new loginandswitch());
             };

            logout.Clicked += (sender, e) =>
            {
                Preferences.Set("emailuserkey", "");
                Preferences.Set("dontshow", "false");
                Navigation.PushAsync(new logemail());
                Navigation.RemovePage(this);
            };
        }

    }
}
