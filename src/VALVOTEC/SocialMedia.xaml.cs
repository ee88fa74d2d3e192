/*
 * Makes six images declared in the page's markup open fixed web addresses in the device browser
 * when tapped. The constructor first builds the markup, then gives each image its own tap
 * recognizer whose handler passes one address to Xamarin.Essentials' Browser. The handlers share
 * no state, and each knows only its own address.
 */
using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Essentials;

namespace ELBETOR.VALVOTEC
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SocialMedia : ContentPage
    {
        public SocialMedia()
        {
            // This must run first, because it creates the named images from the XAML; before it
            // they are null, and adding recognizers to them would throw.
            InitializeComponent();
            var tgrimgsite = new TapGestureRecognizer();
            tgrimgsite.Tapped += (sender, e) =>
            {
                // SystemPreferred lets the platform show the page in an in-app browser view where
                // one is available, instead of switching to a separate browser app.
                Browser.OpenAsync(new Uri("http://greenfield-apps.example/"), BrowserLaunchMode.SystemPreferred);
            };
          // The recognizer is attached only to the image, so tapping the caption label below it
          // does nothing.
          imgsite.GestureRecognizers.Add(tgrimgsite);

            var tgrimgapps = new TapGestureRecognizer();
            tgrimgapps.Tapped += (sender, e) =>
            {
                Browser.OpenAsync(new Uri("https://play.google.com/store/apps/developer?id=greenfield-apps"), BrowserLaunchMode.SystemPreferred);
            };
            imgapps.GestureRecognizers.Add(tgrimgapps);


            // The same pattern repeats for each remaining image. A new icon needs an x:Name in the
            // markup and a matching recognizer here.
            var tgrimgface = new TapGestureRecognizer();
            tgrimgface.Tapped += (sender, e) =>
            {
                Browser.OpenAsync(new Uri("https://www.facebook.com/greenfieldapps/"), BrowserLaunchMode.SystemPreferred);
            };
            imgface.GestureRecognizers.Add(tgrimgface);

            var tgrimgyou = new TapGestureRecognizer();
            tgrimgyou.Tapped += (sender, e) =>
            {
                Browser.OpenAsync(new Uri("https://www.youtube.com/channel/UCgreenfieldappschannel/"), BrowserLaunchMode.SystemPreferred);
            };
            imgyou.GestureRecognizers.Add(tgrimgyou);


            var tgrimgtwi = new TapGestureRecognizer();
            tgrimgtwi.Tapped += (sender, e) =>
            {
                Browser.OpenAsync(new Uri("https://twitter.com/greenfieldapps"), BrowserLaunchMode.SystemPreferred);
            };
            imgtwi.GestureRecognizers.Add(tgrimgtwi);

            var tgrimglink = new TapGestureRecognizer();
            tgrimglink.Tapped += (sender, e) =>
            {
                Browser.OpenAsync(new Uri("https://www.linkedin.com/company/greenfield-apps"), BrowserLaunchMode.SystemPreferred);
            };
            imglink.GestureRecognizers.Add(tgrimglink);
        }
    }
}
