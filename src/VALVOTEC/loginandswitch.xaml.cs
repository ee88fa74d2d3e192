/*
 * Builds a sign-in page whose constructor sets the password icon for the current theme, starts a
 * timer that recolours the spinner, and wires the login button. A click packs the two entry fields
 * into an Inforlogin, posts it as JSON and reads the reply as a list of Items, which set the
 * warning label and the stored preference. ShowPass handles taps on the icon named in the page
 * markup. Any exception in the click path stops the spinner and reports the failure according to
 * network state.
 */
using System;
using System.Net.Http;
using System.Text;
using System.Collections.Generic;
using Newtonsoft.Json;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Essentials;

namespace ELBETOR.VALVOTEC
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class loginandswitch : ContentPage
    {
        public NetworkAccess current;
        /// <summary>
        /// The timer callback returns this value, and the timer keeps firing while it is true.
        /// </summary>
        private bool shouldRepeat = true;
        public loginandswitch()
        {
            InitializeComponent();
            if (ThemeManager.CurrentTheme() == ThemeManager.Themes.Dark)
                imageshowandhidepassword.Source = "Whiteshowpassword.png";
            else
                imageshowandhidepassword.Source = "Blackshowpassword.png";
            string[] arraycolor = {"#FFFF0000", "#ffa500", "#ffff00", "#008000", "#00ffff"};
                 Random generatorrandomcolor = new Random();
                 Device.StartTimer(TimeSpan.FromSeconds(2), () =>
                 {
                     // Next(0,5) yields an index from 0 to 4, so each tick picks any of the colours.
                     loginloding.Color = Color.FromHex(arraycolor[generatorrandomcolor.Next(0,5)]);
                     return shouldRepeat;
                 });
            // The click handler captures this client and address, so every click uses the same
            // ones.
            HttpClient client = new HttpClient();
            Uri uri = new Uri(string.Format("https://app-server.example/app/android_app1/login/login_connect.php", string.Empty));
            
            butcheck.Clicked += async (sender, e) =>
            {
                loginloding.IsRunning = true;
                try { 

                // The key is cleared before the request, so an attempt that throws or returns no
                // items leaves it empty.
                Preferences.Set("emailuserkey", "");
                StringContent content = new StringContent(JsonConvert.SerializeObject(
                    new Inforlogin
                    {
                        Email = enteremail.Text,
                        Password = enterpassword.Text
                    }), Encoding.UTF8, "application/json");

  
                    var response = await client.PostAsync(uri, content);
                    var serverResponseString = response.Content.ReadAsStringAsync().Result;
                    var returndatalogin = JsonConvert.DeserializeObject<List<Items>>(serverResponseString);
                    // Each item overwrites the label and the key, so with several items the last
                    // one wins. An empty list leaves the spinner running and the label unchanged.
                    foreach (var item in returndatalogin)
                    {
                        loginloding.IsRunning = false;
                        labelwarn.IsVisible = true;
                        labelwarn.Text = item.Texte2;
                        Preferences.Set("emailuserkey", item.Texte1);
                        
                    }
                }
                catch(Exception f)
                {
                    loginloding.IsRunning = false;
                    // Chooses between an inline message and a modal alert based on the network
                    // access at the time of the failure.
                    current = Connectivity.NetworkAccess;
                    if (current == NetworkAccess.Internet)
                    {
                        labelwarn.Text = "failed, try to again";
                    }
                    else 
                    { 
                    await this.DisplayAlert(null, "Make sure of an internet connection", "ok");
                    }
                    
                }

            };
        }
        public void ShowPass(object sender, EventArgs args)
        {
            // Masking is flipped first, so the branches below test the new state.
            enterpassword.IsPassword = !enterpassword.IsPassword;
            if (enterpassword.IsPassword == true)
            {
                if (ThemeManager.CurrentTheme() == ThemeManager.Themes.Dark)
                    imageshowandhidepassword.Source = "Whitehidepassword.png";
                else
                    imageshowandhidepassword.Source = "Blackhidepassword.png";
            }
            else
            {
                if (ThemeManager.CurrentTheme() == ThemeManager.Themes.Dark)
                    imageshowandhidepassword.Source = "Whiteshowpassword.png";
                else
                    imageshowandhidepassword.Source = "Blackshowpassword.png";
            }
        }
        /// <summary>
        /// Reply entry: Texte1 is saved under the email key and Texte2 is shown in the label.
        /// </summary>
        public class Items
        {
            public string Texte1 { get; set; }
            public string Texte2 { get; set; }
        }
        public class Inforlogin
        {
            /// <summary>
            /// Serialized by property name, which gives JSON with Email and Password fields.
            /// </summary>
            public string Email { get; internal set; }
            public string Password { get; internal set; }
        }
    }
}
