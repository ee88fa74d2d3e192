/*
 * Exposes two lazily created database helpers as static properties, each backed by its own file in
 * the local application data folder, and on construction loads the XAML resources, calls
 * ThemeManager.LoadTheme and sets the first page.
 */
using System;
using Xamarin.Forms;
using System.IO;
using ELBETOR.thinge;
using PCLStorage;

namespace ELBETOR
{
    public partial class App : Application
    {
        static sqlnotification notificationdatas;
        public static sqlnotification Getnotificationdata
        {
            get
            {
                // Created on first read and cached in the static field, so later callers share one
                // instance.
                if (notificationdatas == null)
                {
                    notificationdatas = new sqlnotification(Path.Combine(
                    Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "notificationiwqg.db3"));
                }
                return notificationdatas;
            }
        }


        static SqlHelper database;

        public static SqlHelper Database
        {
            get
            {
                // Same lazy pattern as above, with a separate database file.
                if (database == null)
                {
                    database = new SqlHelper(Path.Combine(
                    Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "valuesiwqg.db3"));
                }
                return database;
            }
        }

        public App ()
        {
            // Runs first so the XAML resources and styles exist before the theme loads and the
            // main page is built.
            InitializeComponent ();
            ThemeManager.LoadTheme();
            MainPage = new MainPage ();
        }

        protected override void OnStart ()
        {
            new getnotification("notification");
        }

        protected override void OnSleep ()
        {
        }

        protected override void OnResume ()
        {
        }
    }
}
