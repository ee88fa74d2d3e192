/*
 * Builds the sample-entry page and wires all its behavior inside the constructor: popups for the
 * privacy policy, login prompt and backup, toolbar swaps, a color-cycling loading indicator, field
 * clearing, and picker, checkbox and text-change handlers. The assessment button checks the
 * required entries and parses each reading to a double held in locals its handler captures. It
 * turns the TDS entry into both ntds and nec according to the ptds picker, then either pushes a
 * Selection page or saves the sample and calls Conv, depending on punit. Handlers share state
 * through the Preferences keys Terms, emailuserkey and dontshow and through the public fields read
 * at submit time.
 */
using System;
using System.Globalization;
using System.Net.Http;
using Newtonsoft.Json;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Essentials;
using System.Collections.Generic;

namespace ELBETOR.VALVOTEC
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HomeApp : ContentPage
    {
        /// <summary>
        /// Initialized to the moment the page object is created; the constructor does not read it.
        /// </summary>
        public DateTime MyDate { get; set; } = DateTime.Now;
        /// <summary>
        /// The constructor never assigns npuc and npsw; the assessment handler passes whatever
        /// values they hold into Selection and Conv.
        /// </summary>
        public double npuc;
        public double npsw;
        /// <summary>
        /// nplat and nplog are read by the coordinate test in the assessment handler and passed
        /// along with the coordinates; this constructor never assigns them.
        /// </summary>
        public string nplat;
        public string nplog;
        public string sowps;
        /// <summary>
        /// locp, logip and latip are set only when the coordinate checkbox is ticked at submit
        /// time, so otherwise they keep earlier values or stay null.
        /// </summary>
        public string locp;
        public string logip;
        public string latip;
        /// <summary>
        /// Read in the constructor and again when a backup request fails, so the failure message
        /// reflects connectivity at that moment.
        /// </summary>
        public Xamarin.Essentials.NetworkAccess current;
        /// <summary>
        /// The color timer keeps firing every two seconds for as long as this stays true; nothing
        /// in the constructor sets it to false.
        /// </summary>
        bool shouldRepeat = true;
        public HomeApp()
        {

            //timer color
            string[] arraycolor = { "#ff0000", "#ffa500", "#ffff00", "#008000", "#00ffff" };

            // Next(0, 5) returns 0 to 4, so the color is picked from any entry of arraycolor.
            Random generatorrandomcolor = new Random();
            // Starting the timer before InitializeComponent works because its first tick comes two
            // seconds later, after lodingdata exists.
            Device.StartTimer(TimeSpan.FromSeconds(2), () =>
            {
                lodingdata.Color = Color.FromHex(arraycolor[generatorrandomcolor.Next(0, 5)]);
                return shouldRepeat;
            });


            InitializeComponent();
            //===========================================================================
            //check internet
            current = Xamarin.Essentials.Connectivity.NetworkAccess;
            //===========================================================================
            //term and condition
            string terms = Preferences.Get("Terms", "");
            // Any stored value other than "ok", including the empty default on first run, shows
            // the privacy popup; closeterms writes "ok" so it stays hidden on later launches.
            if (terms != "ok")
            {
                popupalertprivacypolicy.IsVisible = true;
            }

            this.btnwebprivacypolicy.Clicked += async (sender, e) =>
            {
                await Xamarin.Essentials.Browser.OpenAsync("http://privacy.example/privacy_policy.html", Xamarin.Essentials.BrowserLaunchMode.SystemPreferred);
            };
            this.closeterms.Clicked += (sender, e) =>
            {
                Preferences.Set("Terms", "ok");
                popupalertprivacypolicy.IsVisible = false;
            };



            //=========================================================================

            //Backup
            buttonbackup.Clicked += (sender, e) =>
            {
                popupalertbackup.IsVisible = true;
            };
            this.backcodeshare.Clicked += (sender, e) =>
            {
                popupalertbackup.IsVisible = false;
            };

            //=========================================================================
            //log job
            buttonlogin.Clicked += async (sender, e) =>
            {
                await Navigation.PushAsync(new logemail());
            };

            //=========================================================================//=========================================================================\/
            //gettt
            this.searchcodeshare.Clicked += async (sender, e) =>
            {
                popupalertloding.IsVisible = true;
                // Called without await, so this handler returns at once and nothing here hides the
                // loading overlay it just showed.
                getbackupdata(entercodeshare.Text);

            };




            // Reverses the toolbar swap made by getbackup: the backup and login items come back
            // and buttonback removes itself.
            buttonback.Clicked += async (sender, e) =>
            {
                popupalertgetbackupview.IsVisible = false;
                this.ToolbarItems.Add(buttonbackup);
                this.ToolbarItems.Add(buttonlogin);
                this.ToolbarItems.Remove(buttonback);
            };

            // buttonback starts out off the toolbar; getbackup adds it and buttonback removes it
            // again.
            this.ToolbarItems.Remove(buttonback);
            getbackup.Clicked += async (sender, e) =>
            {
                try
                {
                    // A non-empty emailuserkey decides whether the backup is fetched here; with no
                    // key the user is sent to logemail instead.
                    if (Preferences.Get("emailuserkey", "") != "")
                    {
                        popupalertloding.IsVisible = true;
                        // The toolbar is cleared and left with only buttonback while the backup
                        // view is open.
                        this.ToolbarItems.Clear();
                        this.ToolbarItems.Add(buttonback);
                        await getandsend();
                        popupalertloding.IsVisible = false;
                    }
                    else
                    {
                        await Navigation.PushAsync(new logemail());
                    }
                }
                catch (Exception ec)
                {
                    // Any exception hides the overlay; the message depends on the connectivity
                    // at the time of the failure.
                    popupalertloding.IsVisible = false;
                    current = Xamarin.Essentials.Connectivity.NetworkAccess;
                    if (current == Xamarin.Essentials.NetworkAccess.Internet)
                    {
                        await DisplayAlert("failed", "try to again", "ok");
                    }
                    else
                    {
                        await DisplayAlert(null, "Make sure of an internet connection", "ok");
                    }
                }
            };


            //=========================================================================
            //varable login

            string dontshow = Preferences.Get("dontshow", "false");

            // The login prompt appears only when no email key is stored and the user has not opted
            // out; "truem" is the exact sentinel nogotologin writes.
            if (Preferences.Get("emailuserkey", "") == "" && dontshow != "truem")
            {
                popupalertLoginView.IsVisible = true;
            }

            nogotologin.Clicked += (sender, e) =>
            {
                if (checkdontshow.IsChecked)
                {
                    Preferences.Set("dontshow", "truem");
                }
                popupalertLoginView.IsVisible = false;
            };
            gotologin.Clicked += (sender, e) =>
            {

                // PushAsync is not awaited, so the popup is hidden while the navigation is still
                // running.
                Navigation.PushAsync(new logemail());
                popupalertLoginView.IsVisible = false;
            };
            //================================================


            //conver
            conver.Clicked += (sender, e) =>
            {
                Navigation.PushAsync(new conversionunit("not name", 99999));
            };

            // Clears the coordinates, the coordinate checkbox and every reading, but leaves city,
            // name_of_file, location and the date as they are.
            removes.Clicked += (sender, e) =>
            {
                relongi.Text = "";
                relati.Text = "";

                this.chcoord.IsChecked = false;

                k.Text = "";
                hco3.Text = "";
                na.Text = "";
                co3.Text = "";
                ca.Text = "";
                so4.Text = "";
                mg.Text = "";
                cl.Text = "";
                b.Text = "";
                no3.Text = "";
                tds.Text = "";
                cod.Text = "";
                bod5.Text = "";
                ecoil.Text = "";
                coliform.Text = "";
                alkaline.Text = "";
                ph.Text = "";



            };

            //===================change  
            punit.SelectedIndexChanged += passic;
            // Each picker subscribes to passic before its index is set, so passic can run for the
            // initial selection too.
            punit.SelectedIndex = 0;

            ptds.SelectedIndexChanged += passic;
            ptds.SelectedIndex = 0;

            psw.SelectedIndexChanged += passic;
            psw.SelectedIndex = 0;

            plog.SelectedIndexChanged += passic;
            plog.SelectedIndex = 0;

            plat.SelectedIndexChanged += passic;
            plat.SelectedIndex = 0;

            //======================



            double nk = 0;
            // These locals are captured by the assessment handler; each click clears the optional
            // readings and the coordinates first, so a field left empty is not read from an
            // earlier click.
            double nhco3 = 0;
            double nna = 0;
            double nco3 = 0;
            double nca = 0;
            double nso4 = 0;
            double nmg = 0;
            double ncl = 0;
            double nb = 0;
            double nno3 = 0;
            double ncod = 0;
            double nbod5 = 0;
            double necoil = 0;
            double ncoliform = 0;
            double nalkaline = 0;
            double nph = 0;
            double ntds = 0;
            double ftds = 0;
            double nec = 0;
            double fec = 0;
            string citys = null;
            string name_file = null;
            string loc = null;
            string logi = null;
            string lati = null;
            //=================================================================
            //=================================================================
            assement.Clicked += async (sender, e) =>
            {
                // Built at each submission from dateen's chosen date, giving for example
                // "2024-3-7" with no zero padding.
                string datatime = dateen.Date.Year.ToString() + "-" + dateen.Date.Month.ToString() + "-" + dateen.Date.Day.ToString();

                // Required entries are city, file name, location, the ten ions, TDS and pH; cod,
                // bod5, ecoil, coliform and alkaline may be empty.
                if (city.Text != null && name_of_file.Text != null && location.Text != null && k.Text != null && hco3.Text != null && na.Text != null && co3.Text != null && ca.Text != null && so4.Text != null && mg.Text != null && cl.Text != null && b.Text != null && no3.Text != null && tds.Text != null && ph.Text != null && city.Text != "" && name_of_file.Text != "" && location.Text != "" && k.Text != "" && hco3.Text != "" && na.Text != "" && co3.Text != "" && ca.Text != "" && so4.Text != "" && mg.Text != "" && cl.Text != "" && b.Text != "" && no3.Text != "" && tds.Text != "" && ph.Text != "")
                {
                    ncod = nbod5 = necoil = ncoliform = nalkaline = 0;
                    logi = lati = null;

                    if (k.Text != "")
                    {
                        nk = Convert.ToDouble(k.Text, CultureInfo.InvariantCulture);
                    }
                    if (hco3.Text != "")
                    {
                        nhco3 = Convert.ToDouble(hco3.Text, CultureInfo.InvariantCulture);
                    }
                    if (na.Text != "")
                    {
                        nna = Convert.ToDouble(na.Text, CultureInfo.InvariantCulture);
                    }

                    if (co3.Text != "")
                    {
                        nco3 = Convert.ToDouble(co3.Text, CultureInfo.InvariantCulture);
                    }
                    if (ca.Text != "")
                    {
                        nca = Convert.ToDouble(ca.Text, CultureInfo.InvariantCulture);
                    }

                    if (so4.Text != "")
                    {
                        nso4 = Convert.ToDouble(so4.Text, CultureInfo.InvariantCulture);
                    }

                    if (mg.Text != "")
                    {
                        nmg = Convert.ToDouble(mg.Text, CultureInfo.InvariantCulture);
                    }
                    if (cl.Text != "")
                    {
                        ncl = Convert.ToDouble(cl.Text, CultureInfo.InvariantCulture);
                    }
                    if (b.Text != "")
                    {
                        nb = Convert.ToDouble(b.Text, CultureInfo.InvariantCulture);
                    }
                    if (no3.Text != "")
                    {
                        nno3 = Convert.ToDouble(no3.Text, CultureInfo.InvariantCulture);
                    }
                    // The same TDS entry feeds both ftds and fec; the ptds picker below decides
                    // which of them gets converted.
                    if (tds.Text != "")
                    {
                        ftds = Convert.ToDouble(tds.Text, CultureInfo.InvariantCulture);
                    }
                    if (tds.Text != "")
                    {
                        fec = Convert.ToDouble(tds.Text, CultureInfo.InvariantCulture);
                    }
                    if (cod.Text != "")
                    {
                        ncod = Convert.ToDouble(cod.Text, CultureInfo.InvariantCulture);
                    }
                    if (bod5.Text != "")
                    {
                        nbod5 = Convert.ToDouble(bod5.Text, CultureInfo.InvariantCulture);
                    }
                    if (ecoil.Text != "")
                    {
                        necoil = Convert.ToDouble(ecoil.Text, CultureInfo.InvariantCulture);
                    }
                    if (coliform.Text != "")
                    {
                        ncoliform = Convert.ToDouble(coliform.Text, CultureInfo.InvariantCulture);
                    }
                    if (alkaline.Text != "")
                    {
                        nalkaline = Convert.ToDouble(alkaline.Text, CultureInfo.InvariantCulture);
                    }
                    if (ph.Text != "")
                    {
                        nph = Convert.ToDouble(ph.Text, CultureInfo.InvariantCulture);
                    }
                    if (city.Text != "")
                    {
                        citys = city.Text;
                    }
                    if (name_of_file.Text != "")
                    {
                        name_file = name_of_file.Text;
                    }
                    if (location.Text != "")
                    {
                        loc = location.Text;
                    }

                    if (chcoord.IsChecked)
                    {

                        // locp copies the location only when coordinates are enabled.
                        locp = loc;

                        // The typed coordinates are copied only when both are filled in; otherwise
                        // logi and lati stay empty.
                        if (relongi.Text != "" && relati.Text != "" && (nplat == "E" || (nplat == "W" && nplog == "N" || nplog == "S")))
                        {
                            logi = relongi.Text;
                            lati = relati.Text;
                            logip = logi;
                            latip = lati;
                        }

                    }
                    // With ptds index 1 the entry is scaled up into ntds: 2 gives 2 × 640 = 1280,
                    // while 6 is above 5 and gives 6 × 800 = 4800.
                    if (ptds.SelectedIndex == 1)
                    {
                        if (5.0 >= ftds)
                        {
                            ntds = ftds * 640;
                        }
                        else
                        {
                            ntds = ftds * 800;
                        }
                    }
                    else
                    {
                        ntds = ftds;
                    }

                    // With ptds index 0 the entry is scaled down into nec: 1280 gives 1280 / 640 =
                    // 2, while 4000 is above 3200 and gives 4000 / 800 = 5.
                    if (ptds.SelectedIndex == 0)
                    {
                        if (3200 >= fec)
                        {
                            nec = fec / 640;
                        }
                        else
                        {
                            nec = fec / 800;
                        }
                    }
                    else
                    {
                        nec = fec;
                    }


                    // punit index 0 opens the Selection page; any other index saves the sample and
                    // then runs Conv.
                    if (punit.SelectedIndex == 0)
                    {
                        await Navigation.PushAsync(new Selection(datatime, citys, name_file, loc, logi, nplog, lati, nplat, sowps, nk, nhco3, nna, nco3, nca, nso4, nmg, ncl, nb, nno3, ntds, nec, ncod, nbod5, necoil, ncoliform, npuc, nalkaline, nph, npsw));
                    }
                    else
                    {
                        try
                        {
                            // savedata takes the readings in a different order from Selection and
                            // Conv (na, ca, k, mg first), so keep the argument order when editing;
                            // any exception is swallowed and Conv still runs.
                            new ELBETOR.thinge.savedata(datatime, citys, name_file, loc, logi, nplog, lati, nplat, sowps, nna, nca, nk, nmg, nb, nco3, nhco3, nso4, ncl, nno3, ntds, nph, nalkaline, ncod, nbod5, necoil, ncoliform);
                        }
                        catch
                        {

                        }




                        Conv(datatime, citys, name_file, loc, logi, nplog, lati, nplat, sowps, nk, nhco3, nna, nco3, nca, nso4, nmg, ncl, nb, nno3, ntds, nec, ncod, nbod5, necoil, ncoliform, npuc, nalkaline, nph, npsw);
                    }

                }
                else
                {
                    await DisplayAlert(null, "Please write the name of file and city and Location of simple and TDS and Parameters and PH", "OK");
                }


            };

            // Handlers are attached before the initial checked states are set, so checkedselected
            // sees the starting values of chb and chno3.
            chcoord.CheckedChanged += checkedselected;
            chcoord.IsChecked = false;
            chb.CheckedChanged += checkedselected;
            chb.IsChecked = true;
            chno3.CheckedChanged += checkedselected;
            chno3.IsChecked = true;

            // techen is attached to the coordinate entries and every reading entry, so it runs on
            // each edit of those fields.
            relongi.TextChanged += techen;
            relati.TextChanged += techen;
            k.TextChanged += techen;
            hco3.TextChanged += techen;
            na.TextChanged += techen;
            co3.TextChanged += techen;
            ca.TextChanged += techen;
            so4.TextChanged += techen;
            mg.TextChanged += techen;
            cl.TextChanged += techen;
            b.TextChanged += techen;
            no3.TextChanged += techen;
            tds.TextChanged += techen;
            cod.TextChanged += techen;
            bod5.TextChanged += techen;
            ecoil.TextChanged += techen;
            coliform.TextChanged += techen;
            ecoil.TextChanged += techen;
            alkaline.TextChanged += techen;
            ph.TextChanged += techen;
        }
    }
}
