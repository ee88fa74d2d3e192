// Starts the app once through the host, as the start program does, and gives the tests what they
// need to drive its pages: the printed output, fresh main pages, clicks, taps and waits.
using System;
using System.IO;
using System.Linq;
using System.Threading;
using ELBETOR;
using ELBETOR.Platform;
using Xamarin.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace IWQG.Tests
{
    static class Harness
    {
        static readonly StringWriter output = new StringWriter();
        static readonly TextWriter synced = TextWriter.Synchronized(output);
        public static readonly App App;

        static Harness()
        {
            Console.SetOut(synced);
            Host.Start();
            App = Host.Run();
        }

        public static string Output { get { lock (synced) return output.ToString(); } }

        public static int Mark() => Output.Length;

        public static bool Said(int mark, string text) => Output.Substring(mark).Contains(text);

        // A new MainPage, made as App makes it, with a new sample page on top.
        public static MainPage Fresh()
        {
            App.MainPage = new MainPage();
            return (MainPage)App.MainPage;
        }

        public static Page Top(MainPage main) => ((NavigationPage)main.Detail).CurrentPage;

        public static T Get<T>(this Page page, string name) => page.FindByName<T>(name);

        public static string Text(this Page page, string label) => page.Get<Label>(label).Text;

        public static void Click(this Page page, string name)
        {
            if (page.FindByName<object>(name) is ToolbarItem item)
                ((IMenuItemController)item).Activate();
            else
                ((IButtonController)page.Get<Button>(name)).SendClicked();
        }

        public static void Tap(this Page page, string list, int index) => page.Get<ListView>(list).NotifyRowTapped(index, null);

        public static void Fill(this Page page, string names, string values)
        {
            var texts = values.Split(' ');
            foreach (var (name, i) in names.Split(' ').Select((n, i) => (n, i)))
                page.Get<Entry>(name).Text = texts[i];
        }

        public static void Until(Func<bool> done, string what)
        {
            for (int i = 0; i < 300 && !done(); i++)
                Thread.Sleep(50);
            Assert.True(done(), what);
        }

        public const string Required = "city name_of_file location k hco3 na co3 ca so4 mg cl b no3 tds ph";

        // A sample in meq/l: cations and anions both 13, SAR 2, TDS 1280 (EC 2).
        public const string Sample = "Aswan S1 Farm 0.5 9 4 0 3 1 5 3 0.5 0 1280 7.2";

        // Fills the sample page of a fresh main page and presses assessment.
        public static Page Assess(MainPage main, string values = Sample, int unit = 0)
        {
            var home = Top(main);
            home.Get<Picker>("punit").SelectedIndex = unit;
            home.Fill(Required, values);
            home.Click("assement");
            Until(() => Top(main) is ELBETOR.VALVOTEC.Selection, "report shown");
            return Top(main);
        }
    }
}
