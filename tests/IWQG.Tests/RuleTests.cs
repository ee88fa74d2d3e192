// The rules and error paths the jobs rest on: the report's bands, the sample page's unit rules and
// input filter, and what the pages say when a request can't be served.
using ELBETOR.VALVOTEC;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xunit;
using static IWQG.Tests.Harness;

namespace IWQG.Tests
{
    public class RuleTests
    {
        /// <summary>
        /// Builds a report from one fixed sample in which only these seven readings can vary, so
        /// each test changes a single named argument and reads one result label by name.
        /// </summary>
        static Selection Report(double tds = 1280, double ec = 2, double ph = 7.2, double ca = 3, double mg = 5, double cl = 3, double npuc = 0) =>
            new Selection("2026-12-25", "Aswan", "S1", "Farm", null, "N", null, "E", "River", 0.5, 9, 4, 0, ca, 1, mg, cl, 0.5, 0, tds, ec, 0, 0, 0, 0, npuc, 0, ph, 0);

        [Fact]
        public void ReportBandsHoldAtTheirEdges()
        {
            // TDS of 2000 still passes and 2000.5 fails, so the limit is inclusive at exactly
            // 2000.
            Assert.Equal("acceeptable", Report(tds: 2000).Text("errortds"));
            Assert.Equal("not acceeptable", Report(tds: 2000.5).Text("errortds"));
            // pH 6.5 is the lowest passing value, and 8.6 lies above the upper limit.
            Assert.Equal("acceeptable", Report(ph: 6.5).Text("errorph"));
            Assert.Equal("not acceeptable", Report(ph: 8.6).Text("errorph"));
            // Lowering chloride from 3 to 1 leaves everything else unchanged, yet the ion balance
            // becomes 8.33 and is marked not acceptable.
            var unbalanced = Report(cl: 1);
            Assert.Equal(("8.33", "Error is not acceeptable"), (unbalanced.Text("reib"), unbalanced.Text("errorib")));
        }

        [Fact]
        public void HardnessBandsFollowTheUnit()
        {
            Assert.Equal("Hard Water", Report(ca: 2, mg: 1).Text("errorth"));
            Assert.Equal("Soft Water", Report(ca: 2, mg: 1, npuc: 1).Text("errorth"));
            Assert.Equal("Moderatelty Hard Water", Report(ca: 20, mg: 5, npuc: 1).Text("errorth"));
        }

        [Fact]
        public void CropYieldIsClampedToNoneAndFull()
        {
            // An EC of 20 drives barley and spinach to 0 rather than below it. An EC of 0 gives
            // the 'rebeas' figure a ceiling of 100.
            var salty = Report(ec: 20);
            Assert.Equal(("0", "0"), (salty.Text("rebarley"), salty.Text("respinach")));
            Assert.Equal("100", Report(ec: 0).Text("rebeas"));
        }

        [Fact]
        public void TdsEntryIsReadAsTdsOrEc()
        {
            // Each tuple holds the picker index, the typed value, and the expected TDS and EC. At
            // index 1 the entry is EC: 2 gives TDS 1280 and 6 gives 4800. At index 0 the entry is
            // TDS: 4000 gives EC 5.
            foreach (var (unit, entry, tds, ec) in new[] { (1, "2", "1280", "2"), (1, "6", "4800", "6"), (0, "4000", "4000", "5") })
            {
                var main = Fresh();
                Top(main).Get<Picker>("ptds").SelectedIndex = unit;
                // Spaces on both sides of 1280 make the replacement hit only that whole reading.
                var report = Assess(main, Sample.Replace(" 1280 ", " " + entry + " "));
                Assert.Equal((tds, ec), (report.Text("mtds"), report.Text("mec")));
            }
        }

        [Fact]
        public void ReadingsKeepOnlyDigitsAndPoints()
        {
            var home = Top(Fresh());
            // The letter and the minus sign are removed, while the decimal point stays.
            home.Fill("k", "1a2.5-");
            Assert.Equal("12.5", home.Get<Entry>("k").Text);
        }

        [Fact]
        public void SamplePageSaysWhatIsMissing()
        {
            // An empty email key makes the page act as if no one is logged in.
            Preferences.Set("emailuserkey", "");
            var main = Fresh();
            var home = Top(main);
            // Taking the mark first limits Said to alerts raised after this point.
            int mark = Mark();
            // This replacement blanks the 7.2 reading, so one required field is left empty.
            home.Fill(Required, Sample.Replace(" 7.2", " "));
            home.Click("assement");
            Until(() => Said(mark, "Alert: : Please write the name of file and city and Location"), "missing field told");
            // A refused assessment keeps the user on the same page.
            Assert.Same(home, Top(main));
            home.Fill("entercodeshare", "nosuchcode");
            home.Click("searchcodeshare");
            Until(() => Said(mark, "Alert: : Not Found, Check the code or again click"), "unknown code told");
            home.Click("getbackup");
            Assert.IsType<logemail>(Top(main));
            // Once an email is stored, the same button no longer asks for login and reports that
            // no backup exists.
            Preferences.Set("emailuserkey", "nobody@example.com");
            home.Click("getbackup");
            Until(() => Said(mark, "Alert: : Not Data"), "empty backup told");
        }

        [Fact]
        public void WrongPasswordIsRefused()
        {
            Preferences.Set("emailuserkey", "farmer@example.com");
            var login = new loginandswitch();
            login.Fill("enteremail enterpassword", "farmer@example.com wrong");
            login.Click("butcheck");
            Until(() => login.Text("labelwarn") == "Email or password is incorrect", "refused");
            // The default "x" tells an emptied key apart from one that is missing, so a refusal is
            // shown to clear the stored email.
            Assert.Equal("", Preferences.Get("emailuserkey", "x"));
        }

        [Fact]
        public void MailingTheReportAsksForLogin()
        {
            Preferences.Set("emailuserkey", "");
            var main = Fresh();
            var report = Assess(main);
            report.Click("shareemail");
            Until(() => Top(main) is logemail, "login asked");
            Assert.Equal("to login, again click", report.Text("titlewarn"));
            // After the email is set, a second click mails the report without leaving the page.
            Preferences.Set("emailuserkey", "farmer@example.com");
            report.Click("shareemail");
            Until(() => report.Text("titlewarn") == "Go to your mail", "mailed after login");
        }
    }
}
