// One test a job, each driven from the app's own pages as the app joins them.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading;
using ELBETOR;
using ELBETOR.thinge;
using ELBETOR.VALVOTEC;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xunit;
using static IWQG.Tests.Harness;

namespace IWQG.Tests
{
    /// <summary>
    /// Every test drives the one static App from Harness, so each test sets the preferences it
    /// relies on, and reads output only past its own Mark because earlier lines stay.
    /// </summary>
    public class JobTests
    {
        [Fact]
        public void SampleInMeqIsAssessed()
        {
            var main = Fresh();
            var home = Top(main);
            // Coordinates and COD are given here so the report and the shared file carry them; the
            // second half turns both off.
            home.Get<CheckBox>("chcoord").IsChecked = true;
            home.Fill("relongi relati cod", "31.2 29.9 600");
            // Expected figures trace from Harness.Sample: TDS 1280 over 640 gives EC 2, and na 4,
            // ca 3, mg 5 give SAR 4 / √((3 + 5) / 2) = 2.
            var report = Assess(main);
            Assert.Equal(("1280", "2", "acceeptable"), (report.Text("mtds"), report.Text("mec"), report.Text("errortds")));
            Assert.Equal(("0", "Error is acceeptable", "acceeptable"), (report.Text("reib"), report.Text("errorib"), report.Text("errorph")));
            // Ca + Mg = 8 meq/l is 400 mg/l as CaCO3, which lies in the very hard range above 300.
            Assert.Equal("Very Hard Water", report.Text("errorth"));
            // RSC = (CO3 + HCO3) − (Ca + Mg) = (0 + 9) − 8 = 1.
            Assert.Equal(("2 (meq/l)1/2", "2.39 (meq/l)1/2", "1 meql+1"), (report.Text("resar"), report.Text("resara"), report.Text("rersc")));
            // PS = Cl + SO4/2 = 3 + 0.5 = 3.5; PI = (Na + √HCO3) / (Ca + Mg + Na) = (4 + 3) / 12 =
            // 58.33%; KR = Na / (Ca + Mg) = 4 / 8 = 0.5; MH = Mg / (Ca + Mg) = 5 / 8 = 62.5%.
            Assert.Equal(("3.5 meql+1", "58.33%", "0.5 meql+1", "62.5%"), (report.Text("reps"), report.Text("repi"), report.Text("rekr"), report.Text("remh")));
            Assert.Equal(("100", "62.86", "600 mg/l"), (report.Text("rebarley"), report.Text("rebeas"), report.Text("recod")));
            // Sharing writes the report text to SharedFile, which is read back to check the
            // longitude line.
            report.Click("shareapp");
            Assert.Contains("Longitude : 31.2\tN", File.ReadAllText(SharedFile));
            // Sent again with the coordinates off and COD cleared, on a phone whose decimal comma
            // makes a point a digit group.
            main.Detail.Navigation.PopAsync();
            home.Get<CheckBox>("chcoord").IsChecked = false;
            home.Fill("cod", "");
            var culture = CultureInfo.CurrentCulture;
            CultureInfo.CurrentCulture = new CultureInfo("de-DE");
            // The culture goes back in finally, so a failed assessment cannot leave de-DE in place
            // for later tests.
            try { report = Assess(main); }
            finally { CultureInfo.CurrentCulture = culture; }
            // A cleared COD reports as 0 mg/l, and pH 7.2 must still read as acceptable under the
            // comma culture.
            Assert.Equal(("0 mg/l", "acceeptable"), (report.Text("recod"), report.Text("errorph")));
            report.Click("shareapp");
            // With coordinates off, the longitude value in the shared text is empty.
            Assert.Contains("Longitude : \tN", File.ReadAllText(SharedFile));
        }

        static string SharedFile => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "enunwater.txt");

        [Fact]
        public void SampleInPpmIsConvertedToMeq()
        {
            int mark = Mark();
            // Unit 1 is mg/l: na 92 / 22.99 ≈ 4, ca 60.12 / 20.04 = 3 and mg 60.75 / 12.15 = 5
            // meq/l, the same values as Harness.Sample, so SAR is 2 again.
            var report = Assess(Fresh(), "Aswan S2 Farm 0 0 92 0 60.12 0 60.75 0 0 0 1280 7.2", 1);
            // The warning reaches the output through the Host's DisplayAlert handler, which prints
            // it and accepts.
            Assert.True(Said(mark, "Alert: warning: Items units will be converted"));
            Assert.Equal("2 (meq/l)1/2", report.Text("resar"));
        }

        [Fact]
        public void ReportIsSharedMailedAndPrinted()
        {
            Preferences.Set("emailuserkey", "farmer@example.com");
            var report = Assess(Fresh());
            int mark = Mark();
            report.Click("shareapp");
            Assert.True(Said(mark, "Share: " + SharedFile));
            Assert.Contains("Sodium Adsorption Ratio(SAR) : 2 (meq/l)1/2", File.ReadAllText(SharedFile));
            report.Click("shareemail");
            Until(() => report.Text("titlewarn") == "Go to your mail", "mail sent");
            report.Click("shareprint");
            Until(() => Said(mark, "Browser: http://briberen.net/app/android_app1/share_data/ui_print.php?backup=Date%20time"), "print opened");
        }

        [Fact]
        public void UnitsAreConvertedBothWays()
        {
            var main = Fresh();
            Top(main).Click("conver");
            Top(main).Click("seemh");
            Assert.IsType<Listconv>(Top(main));
            // Row 27 of the element list is taken to be sodium, and the wait on the button text
            // checks it.
            Top(main).Tap("listconvselected", 27);
            Until(() => Top(main) is conversionunit page && page.Get<Button>("seemh").Text == "Na", "sodium chosen");
            var convert = Top(main);
            // Exactly two pages, the sample page and one converter, may remain after an element is
            // chosen.
            Assert.Equal(2, convert.Navigation.NavigationStack.Count);
            convert.Fill("enterppm entermeq", "100 2");
            convert.Click("resultppm");
            convert.Click("resultmeq");
            // Sodium's equivalent weight of about 22.99 gives 100 / 22.99 = 4.35 meq/l and 2 ×
            // 22.99 = 45.98 mg/l.
            Assert.Equal(("4.35", "45.98"), (convert.Text("reoutputppm"), convert.Text("reoutputmeq")));
        }

        [Fact]
        public void BackupRefillsTheSample()
        {
            Preferences.Set("emailuserkey", "backup@example.com");
            var main = Fresh();
            var home = Top(main);
            home.Get<DatePicker>("dateen").Date = new DateTime(2026, 1, 5);
            // Entered in mg/l, so na later reads back as the typed 92, not the converted 4.
            Assess(main, "Luxor S3 Farm 0 0 92 0 60.12 0 60.75 0 0 0 1280 7.2", 1);
            home.Click("buttonbackup");
            var list = home.Get<ListView>("listgetdata");
            // Each fetch is asynchronous: the inner wait lets a fetch end, shown by the loading
            // popup hiding, and the outer wait presses getbackup again until the list has been
            // filled.
            Until(() =>
            {
                home.Click("getbackup");
                Until(() => !home.Get<View>("popupalertloding").IsVisible, "backup fetched");
                return list.ItemsSource != null;
            }, "backup listed");
            var sample = list.ItemsSource.Cast<RegEntity>().Single();
            Assert.Equal(("Luxor", "S3", "2026-1-5"), (sample.city, sample.name_of_file, sample.datetime));
            // Fields are overwritten first so the later checks prove a refill rather than leftover
            // text.
            home.Fill("city na", "x x");
            home.Tap("listgetdata", 0);
            Until(() => home.Get<Entry>("city").Text == "Luxor", "sample refilled by tap");
            Assert.Equal("92", home.Get<Entry>("na").Text);
            home.Fill("city entercodeshare", "x " + sample.codeshare);
            home.Click("searchcodeshare");
            Until(() => home.Get<Entry>("city").Text == "Luxor", "sample refilled by code");
            // Opened a second time, one tap on a sample the server no longer holds asks once.
            home.Click("getbackup");
            Until(() => !home.Get<View>("popupalertloding").IsVisible, "backup fetched again");
            int mark = Mark();
            list.ItemsSource.Cast<RegEntity>().Single().codeshare = "gonecode";
            home.Tap("listgetdata", 0);
            Until(() => Said(mark, "Not Found"), "gone sample told");
            // The pause gives a repeated notice time to appear before exactly one is required.
            Thread.Sleep(500);
            Assert.Single(Output.Substring(mark).Split('\n'), line => line.Contains("Not Found"));
            // A listed code saved again updates its row.
            ELBETOR.App.Database.SaveItem(new RegEntity { codeshare = "samecode", city = "Aswan" });
            ELBETOR.App.Database.SaveItem(new RegEntity { codeshare = "samecode", city = "Luxor" });
            Assert.Equal("Luxor", ELBETOR.App.Database.GetItems().Single(x => x.codeshare == "samecode").city);
            // App.Database is static and outlives this test, so the rows it added are removed.
            ELBETOR.App.Database.GetConnection().DeleteAll<RegEntity>();
        }

        [Fact]
        public void FieldsClearAndPromptsRememberTheirAnswer()
        {
            // Reset so a new sample page opens both prompts whatever earlier tests stored.
            Preferences.Set("Terms", "");
            Preferences.Set("emailuserkey", "");
            Preferences.Set("dontshow", "false");
            var home = Top(Fresh());
            Assert.True(home.Get<View>("popupalertprivacypolicy").IsVisible);
            Assert.True(home.Get<View>("popupalertLoginView").IsVisible);
            home.Click("closeterms");
            home.Get<CheckBox>("checkdontshow").IsChecked = true;
            home.Click("nogotologin");
            home.Fill("city k tds", "Aswan 1 500");
            home.Click("removes");
            Assert.Equal(("Aswan", "", ""), (home.Get<Entry>("city").Text, home.Get<Entry>("k").Text, home.Get<Entry>("tds").Text));
            // A new MainPage builds a new sample page, which must read the stored answers and keep
            // both prompts hidden.
            home = Top(Fresh());
            Assert.False(home.Get<View>("popupalertprivacypolicy").IsVisible);
            Assert.False(home.Get<View>("popupalertLoginView").IsVisible);
        }

        [Fact]
        public void UserLogsInSwitchesAndLogsOut()
        {
            Preferences.Set("emailuserkey", "");
            var main = Fresh();
            var home = Top(main);
            home.Click("buttonlogin");
            Top(main).Click("login");
            var login = Top(main);
            login.Fill("enteremail enterpassword", "farmer@example.com water123");
            login.Click("butcheck");
            Until(() => login.Text("labelwarn") == "You have successfully logged in", "logged in");
            Assert.Equal("farmer@example.com", Preferences.Get("emailuserkey", ""));
            home.Click("buttonlogin");
            var account = Top(main);
            Assert.False(account.Get<Button>("login").IsVisible);
            // account still holds the account page beneath loginandswitch, so logout is pressed on
            // it.
            account.Click("switchaccount");
            Assert.IsType<loginandswitch>(Top(main));
            account.Click("logout");
            Assert.Equal(("", "false"), (Preferences.Get("emailuserkey", ""), Preferences.Get("dontshow", "")));
            Assert.True(Top(main).Get<Button>("login").IsVisible);
        }

        [Fact]
        public void SettingsAreAppliedAndRemembered()
        {
            // ThemeManager.LoadTheme reads this key, and any value other than "Dark" gives the
            // light theme.
            Preferences.Set("switchthemechange", "Light");
            var main = Fresh();
            main.NavigateFromMenu((int)MenuItemType.Settings);
            int mark = Mark();
            Top(main).Get<Switch>("switchtheme").IsToggled = true;
            Top(main).Get<Switch>("onnotification").IsToggled = false;
            Assert.Equal(ThemeManager.Themes.Dark, ThemeManager.CurrentTheme());
            Assert.True(Said(mark, "Theme: Dark"));
            // Each visit builds a new Settings page, so the switch states must come from what was
            // stored.
            main.NavigateFromMenu((int)MenuItemType.Settings);
            Assert.True(Top(main).Get<Switch>("switchtheme").IsToggled);
            Assert.False(Top(main).Get<Switch>("onnotification").IsToggled);
            // Put back to light so later tests start from the light theme.
            Top(main).Get<Switch>("switchtheme").IsToggled = false;
            Assert.Equal(ThemeManager.Themes.Light, ThemeManager.CurrentTheme());
        }

        [Fact]
        public void NotificationsAreFetchedListedAndOpened()
        {
            var main = Fresh();
            // Each menu visit builds a new pagenotification, so the loop reopens it until a fetch
            // has listed two notices.
            Until(() =>
            {
                main.NavigateFromMenu((int)MenuItemType.pagenotification);
                return Top(main).Get<ListView>("listnotificationdata").ItemsSource.Cast<object>().Count() == 2;
            }, "notifications listed");
            Assert.True(Said(0, "Notification: New crop table: Yield figures for 26 crops are in the report."));
            int mark = Mark();
            // Two taps, and the output must hold exactly one browser line, for news/1.
            Top(main).Tap("listnotificationdata", 1);
            Top(main).Tap("listnotificationdata", 0);
            Until(() => Said(mark, "Browser: http://appservice.example/news/1"), "notice opened");
            Assert.Single(Output.Substring(mark).Split('\n'), line => line.StartsWith("Browser:"));
            // A notice saved again under its time updates its row.
            var stored = ELBETOR.App.Getnotificationdata.GetItems().First();
            // Same Datetime as the stored notice, so this save must update that row: its Title
            // changes and the count stays 2.
            ELBETOR.App.Getnotificationdata.SaveItem(new notificationdatabase { Title = "Renamed", Description = stored.Description, Url = stored.Url, Imageurl = stored.Imageurl, Datetime = stored.Datetime });
            Assert.Equal(("Renamed", 2), (ELBETOR.App.Getnotificationdata.GetItems().Single(x => x.id == stored.id).Title, ELBETOR.App.Getnotificationdata.GetItems().Count()));
            // A fetch whose connection fails leaves the app running.
            var proxy = HttpClient.DefaultProxy;
            // DefaultProxy is process-wide, so it is put back after; port 1 on loopback stands for
            // a proxy that cannot be reached.
            HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:1");
            new getnotification("notification");
            // Gives the failing fetch time to run; the test passes if the process is still running
            // afterwards.
            Thread.Sleep(1000);
            HttpClient.DefaultProxy = proxy;
        }

        [Fact]
        public void MenuReachesEveryPage()
        {
            var main = Fresh();
            var menu = (ListView)((ContentPage)main.Flyout).Content;
            // Indexed by (int)item.Id, so this order must match the numbers of MenuItemType.
            var types = new[] { typeof(HomeApp), typeof(howtouse), typeof(Settings), typeof(pagenotification), typeof(SocialMedia), typeof(References) };
            // Walked in reverse so Home comes last, after Detail has moved away from it; in
            // forward order the Home check would pass with nothing changed.
            foreach (var item in menu.ItemsSource.Cast<HomeMenuItem>().Reverse())
            {
                menu.SelectedItem = item;
                // No wait is needed: setting SelectedItem runs the handler, and Detail is replaced
                // before the setter returns.
                Assert.IsType(types[(int)item.Id], Top(main));
            }
        }
    }
}
