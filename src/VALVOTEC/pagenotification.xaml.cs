/*
 * Fills the list once, when the page is built, from App.Getnotificationdata.GetItems(), and on a
 * tap opens the tapped item's Url in the browser unless that Url is empty.
 */
using System;
using ELBETOR.thinge;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ELBETOR.VALVOTEC
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class pagenotification : ContentPage
    {
        public pagenotification()
        {
            InitializeComponent();
            listnotificationdata.ItemsSource = App.Getnotificationdata.GetItems();
            listnotificationdata.ItemTapped += async (sender, e) =>
            {
                var listitem = e.Item as notificationdatabase;
                // Only an empty string skips the browser call.
                if(listitem.Url !="")
                {
                    await Browser.OpenAsync(listitem.Url);
                }
            };
        }
    }
}
