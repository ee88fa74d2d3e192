/*
 * Fetches notification lists from a web endpoint and stores each new entry locally, optionally
 * showing it as a system notification. Creating a getnotification checks connectivity and starts
 * the fetch without waiting. getnotificationdata requests ten numbered lists and treats an entry
 * as new when its Datetime differs from what App.Getnotificationdata.select returns, then saves it
 * there. The operationnotification preference and the type argument decide whether a local
 * notification is also scheduled.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace ELBETOR.thinge
{
    public class getnotification
    {
        INotificationManager notificationManager;
        
        /// <summary>
        /// Null when the app's main page is not a MainPage.
        /// </summary>
        MainPage RootPage => Application.Current.MainPage as MainPage;

        public NetworkAccess current;

        public getnotification(string type)
        {
            try
            {
                current = Connectivity.NetworkAccess;

                if (current == NetworkAccess.Internet)
                {
                    // Not awaited: the constructor returns while the fetch continues, and this
                    // catch only sees exceptions thrown before the first await.
                    getnotificationdata(type);
                }
            }
            catch
            {

            }
        }

        public async Task getnotificationdata(string type)
        {
            notificationManager = DependencyService.Get<INotificationManager>();
            var operationnotification = Preferences.Get("operationnotification", "");
            var client = new HttpClient();

            // Sends requests for numbernotification 1 through 10 one after another, each number in
            // the query string.
            for (int numbernotification = 1; numbernotification <= 10; numbernotification++)
            {
                
                Uri notify = new Uri(String.Format("http://appservice.example/app/android_app1/notification/get_notification.php?" + "numbernotification=" + numbernotification.ToString(), string.Empty));
                var response = await client.GetAsync(notify);
                // Blocks on the body read with .Result instead of awaiting it.
                var json = response.Content.ReadAsStringAsync().Result;

                // Newtonsoft matches JSON keys to ingredientsnotification properties without
                // regard to case.
                var notifications = JsonConvert.DeserializeObject<List<ingredientsnotification>>(json);

                foreach (ingredientsnotification noti in notifications)
                {

                    // Entries lacking a title or description are skipped and not stored.
                    if (noti.Description != "" && noti.Title != "")
                    {
                        var getdatetime = App.Getnotificationdata.select(noti.Datetime);
                        // Datetime acts as the duplicate key: only when select's result differs
                        // from it is the entry shown and saved.
                        if (noti.Datetime != getdatetime)
                        {
                            

                            // Shows a notification unless the preference is exactly off, and only
                            // for the notification type; other types still save the entry below.
                            if (operationnotification != "off" && type == "notification")
                            {
                                notificationManager.ScheduleNotification(noti.Title, noti.Description);
                                // Adds a handler for each scheduled entry; when a notification is
                                // received, the handler opens the notification page through
                                // RootPage.
                                notificationManager.NotificationReceived += async (sender, eventArgs) =>
                                {
                                    await RootPage.NavigateFromMenu((int)MenuItemType.pagenotification);
                                };

                            }

                            notificationdatabase notidata = new notificationdatabase();

                            notidata.Title = noti.Title;
                            notidata.Description = noti.Description;
                            notidata.Url = noti.Url;
                            notidata.Imageurl = noti.Imageurl;
                            notidata.Datetime = noti.Datetime;
                            App.Getnotificationdata.SaveItem(notidata);
                        }

                    }

                }
            }

            

        }
    }
    /// <summary>
    /// Shape of one item in the endpoint's JSON array.
    /// </summary>
    class ingredientsnotification
    {
        public string Title { get; set; }
        public string Description { get; set; }
        public string Url { get; set; }
        public string Imageurl { get; set; }
        public string Datetime { get; set; }


    }
    /// <summary>
    /// Carries a title and message for notification events.
    /// </summary>
    public class NotificationEventArgs : EventArgs
    {
        public string Title { get; set; }
        public string Message { get; set; }
    }
}
