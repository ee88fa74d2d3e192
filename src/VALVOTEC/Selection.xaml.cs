/*
 * Builds an irrigation water quality report on a single page. The constructor takes the sample's
 * labels and measurements, works out every rating and index once, and writes each result into a
 * label on the page. Those label texts are then read back by Textsharedata and websharedata, so
 * both report builders depend on the constructor having filled the labels first. The crop yield
 * figures come from a 26-row table that PE reads by row index through Sa and Sb. Three buttons
 * send the report out: as plain text, by posting it as JSON to a web service for email, or as an
 * escaped query string opened in the browser.
 */
using ELBETOR.thinge;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ELBETOR.VALVOTEC
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Selection : ContentPage
    {
        /// <summary>
        /// The timer callback returns this flag, and Device.StartTimer keeps firing every two
        /// seconds for as long as the callback returns true.
        /// </summary>
        private bool shouldRepeat = true;
        List<DataBasePE> PEItem;
        /// <summary>
        /// Every calculation runs here, once, when the page is built. The string parameters are
        /// descriptive fields that are only copied into the shared reports. The double parameters
        /// are measured values. npuc chooses whether calcium and magnesium are converted before the
        /// hardness sum.
        /// </summary>
        public Selection(string datatime, string city, string name_file, string loc, string logi, string nplog, string lati, string nplat, string sowps, double nk, double nhco3, double nna, double nco3, double nca, double nso4, double nmg, double ncl, double nb, double nno3, double ntds, double nec, double ncod, double nbod5, double necoil, double ncoliform, double npuc, double nalkaline, double nph, double npsw)
        {
            InitializeComponent();
            // Random.Next(0, 5) returns 0 to 4, so the timer picks from every index of this
            // array.
            string[] arraycolor = { "#FFFF0000", "#ffa500", "#ffff00", "#008000", "#00ffff" };
            Random generatorrandomcolor = new Random();
            Device.StartTimer(TimeSpan.FromSeconds(2), () =>
            {
                emailloding.Color = Xamarin.Forms.Color.FromHex(arraycolor[generatorrandomcolor.Next(0, 5)]);
                return shouldRepeat;
            });
            // Roun only affects what is shown. Each range check below tests the raw value.
            mtds.Text = Roun(ntds).ToString();
            mec.Text = Roun(nec).ToString();
            //---TDS & EC---//
            if (2000 >= ntds && ntds >= 0)
            {
                // This branch runs for TDS from 0 to 2000 inclusive. Negative values, and NaN
                // (which fails every comparison), go to the else branch.
                errortds.Text = "acceeptable";
                errortds.BackgroundColor = Color.Green;
            }
            else
            {
                errortds.Text = "not acceeptable";
                errortds.BackgroundColor = Color.Red;
            }
            //----TH-Cal-----//
            double Sumcat = ((nk + nna + nca + nmg + nb));
            double Sumani = ((nhco3 + nco3 + nso4 + ncl + nno3));
            double difference = Sumcat - Sumani;
            double total = (Sumcat + Sumani);
            // For example, cations 10 and anions 9 give (1 / 19) * 100 = 5.26, which is outside ±5
            // and is rated not acceptable. If both sums are 0 the result is NaN, which also lands
            // in the else branch.
            double nib = ((difference / total) * 100);
            reib.Text = Roun(nib).ToString();
            if (5 >= nib && nib >= -5)
            {
                errorib.Text = "Error is acceeptable";
                errorib.BackgroundColor = Color.Green;
            }
            else
            {
                errorib.Text = "Error is not acceeptable";
                errorib.BackgroundColor = Color.Red;
            }
            //----PH-----//
            reph.Text = nph.ToString();
            // Both ends of the 6.5 to 8.5 band count as acceptable. The label shows pH unrounded.
            if (6.5 <= nph && nph <= 8.5)
            {
                errorph.Text = "acceeptable";
                errorph.BackgroundColor = Color.Green;
            }
            else
            {
                errorph.Text = "not acceeptable";
                errorph.BackgroundColor = Color.Red;
            }
            //---Alkaline----//

            realkaline.Text = Roun(nalkaline).ToString() + " mg/l";
            // This check and those below follow one pattern: an inclusive range starting at 0, a
            // green or red label, and a unit suffix added to the rounded value.
            if (0 <= nalkaline && nalkaline <= 100)
            {
                erroralkaline.Text = "safe";
                erroralkaline.BackgroundColor = Color.Green;
            }
            else
            {
                erroralkaline.Text = "unsafe";
                erroralkaline.BackgroundColor = Color.Red;
            }
            //---COD-----//
            recod.Text = Roun(ncod).ToString() + " mg/l";
            if (0 <= ncod && ncod <= 500)
            {
                errorcod.Text = "acceeptable";
                errorcod.BackgroundColor = Color.Green;
            }
            else
            {
                errorcod.Text = "not acceeptable";
                errorcod.BackgroundColor = Color.Red;
            }
            //----BOD5----//
            rebod5.Text = Roun(nbod5).ToString() + " mg/l";
            if (0 <= nbod5 && nbod5 <= 200)
            {
                errorbod5.Text = "acceeptable";
                errorbod5.BackgroundColor = Color.Green;
            }
            else
            {
                errorbod5.Text = "not acceeptable";
                errorbod5.BackgroundColor = Color.Red;
            }
            //---ECOIL----
            reecoil.Text = Roun(necoil).ToString() + " colony/100m";
            // The E. coli limit here is 1000, while the coliform check below uses 100.
            if (0 <= necoil && necoil <= 1000)
            {
                errorecoil.Text = "acceeptable";
                errorecoil.BackgroundColor = Color.Green;
            }
            else
            {
                errorecoil.Text = "not acceeptable";
                errorecoil.BackgroundColor = Color.Red;
            }
            //---Coliform----//
            recoliform.Text = Roun(ncoliform).ToString() + " colony/100m";
            if (0 <= ncoliform && ncoliform <= 100)
            {
                errorcoliform.Text = "acceeptable";
                errorcoliform.BackgroundColor = Color.Green;
            }
            else
            {
                errorcoliform.Text = "not acceeptable";
                errorcoliform.BackgroundColor = Color.Red;
            }
            //---th----//
            double nth = 2.5 * hintcca(npuc, nca)
                  + 4.1 * hintcmg(npuc, nmg);
            // For example, with npuc 0, Ca 2 and Mg 1: 2.5 * 40.08 + 4.1 * 12.15 = 100.2 + 49.815
            // = 150.015, which falls in the Hard Water band. With npuc nonzero, Ca and Mg are
            // weighted as given.
            reth.Text = Roun(nth).ToString() + " mg/l";
            if (0 <= nth && nth <= 60)
            {
                errorth.Text = "Soft Water";
            }
            else if (60 < nth && nth <= 120)
            {
                errorth.Text = "Moderatelty Hard Water";
            }
            else if (120 < nth && nth <= 180)
            {
                errorth.Text = "Hard Water";
            }
            else if (nth > 180)
            {
                errorth.Text = "Very Hard Water";
            }
            // Sodium is divided by the square root of half of Ca plus Mg. For example, Na 4, Ca 3
            // and Mg 5 give 4 / sqrt(4) = 2.
            double nsar = nna / sqrn((nca + nmg) / 2);
            double nsarrounded = Roun(nsar);
            resar.Text = nsarrounded.ToString() + " (meq/l)1/2";
            // This scales the already-rounded SAR, so with the example above it gives 1.195 * 2 =
            // 2.39.
            double nsara = 1.195 * nsarrounded;
            resara.Text = Roun(nsara).ToString() + " (meq/l)1/2";
            // Carbonate plus bicarbonate, minus Ca plus Mg. A negative result is shown as is.
            double nrsc = (nco3 + nhco3) - (nca + nmg);
            rersc.Text = Roun(nrsc).ToString() + " meql+1";
            // Chloride plus half the sulfate.
            double nps = ncl + nso4 / 2;
            reps.Text = Roun(nps).ToString() + " meql+1";
            // For example, Na 4, HCO3 9, Ca 3 and Mg 5 give (4 + 3) * 100 / 12 = 58.33%.
            double npi = ((nna + sqrn(nhco3)) * 100 / (nca + nmg + nna));
            repi.Text = Roun(npi).ToString() + "%";
            // If Ca plus Mg is 0, this and the next ratio become infinity or NaN instead of
            // throwing.
            double nkr = nna / (nca + nmg);
            rekr.Text = Roun(nkr).ToString() + " meql+1";
            // For example, Ca 3 and Mg 5 give 5 / 8 * 100 = 62.5.
            double nmh = (nmg / (nca + nmg)) * 100;
            remh.Text = Roun(nmh).ToString() + "%";
            // The row order is the index that PE, Sa and Sb use below. Nac is the EC at which
            // yield starts to fall, and Nbc is the percent lost per unit of EC above it. This list
            // must be filled before any PE call.
            PEItem = new List<DataBasePE>()
             {  new DataBasePE(){Namecrop = "Barley",Nac = 5.30,Nbc = 7.29},
                new DataBasePE(){Namecrop = "Cotton",Nac = 5.10,Nbc =7.70},
                new DataBasePE(){Namecrop = "Sugarbeet",Nac = 4.70,Nbc = 8.85},
                new DataBasePE(){Namecrop = "DatePalms",Nac = 2.70,Nbc = 5.46},
                new DataBasePE(){Namecrop = "Wheat",Nac = 4.00,Nbc = 7.10},
                new DataBasePE(){Namecrop = "Maize",Nac = 1.10,Nbc = 17.85},
                new DataBasePE(){Namecrop = "Potato",Nac = 1.10,Nbc = 12.00},
                new DataBasePE(){Namecrop = "Beas",Nac = 0.70,Nbc = 28.57},
                new DataBasePE(){Namecrop = "Onions",Nac = 0.80,Nbc = 23.80},
                new DataBasePE(){Namecrop = "Rice",Nac = 2.00,Nbc = 17.86},
                new DataBasePE(){Namecrop = "Citrus",Nac = 1.10,Nbc = 23.81},
                new DataBasePE(){Namecrop = "Groundnt",Nac = 2.10,Nbc = 43.48},
                new DataBasePE(){Namecrop = "Carrots",Nac = 0.70,Nbc = 21.27},
                new DataBasePE(){Namecrop = "Apriot",Nac = 1.10,Nbc = 37.03},
                new DataBasePE(){Namecrop = "Tomato",Nac = 1.70,Nbc = 14.92},
                new DataBasePE(){Namecrop = "Lettuce",Nac = 0.90,Nbc = 19.60},
                new DataBasePE(){Namecrop = "Broccoli",Nac = 1.90,Nbc = 13.88},
                new DataBasePE(){Namecrop = "Grapes",Nac = 1.00,Nbc = 14.49},
                new DataBasePE(){Namecrop = "Alfalfa",Nac = 1.30,Nbc = 11.49},
                new DataBasePE(){Namecrop = "SugarCane",Nac = 1.10,Nbc = 9.17},
                new DataBasePE(){Namecrop = "CloverBars",Nac = 1.00,Nbc = 8.33},
                new DataBasePE(){Namecrop = "Sorghum",Nac = 4.50,Nbc = 23.80},
                new DataBasePE(){Namecrop = "Soybean",Nac = 3.30,Nbc = 29.41},
                new DataBasePE(){Namecrop = "CowPeas",Nac = 3.30,Nbc = 18.18},
                new DataBasePE(){Namecrop = "Spinach",Nac = 1.30,Nbc = 11.49},
                new DataBasePE(){Namecrop = "Beetred",Nac = 2.70,Nbc = 13.69}
             };
            // The list is bound here because Sa and Sb use its SelectedItem to read each row.
            listpe.ItemsSource = PEItem;
            // For example, Barley (a 5.30, b 7.29) with EC 8 gives 100 − 7.29 * 2.7 = 80.317,
            // shown as 80.32.
            rebarley.Text = PE(0, nec).ToString();
            recotton.Text = PE(1, nec).ToString();
            resugarbeet.Text = PE(2, nec).ToString();
            redatepalms.Text = PE(3, nec).ToString();
            rewheat.Text = PE(4, nec).ToString();
            remaize.Text = PE(5, nec).ToString();
            repotato.Text = PE(6, nec).ToString();
            rebeas.Text = PE(7, nec).ToString();
            reonions.Text = PE(8, nec).ToString();
            rerice.Text = PE(9, nec).ToString();
            recitrus.Text = PE(10, nec).ToString();
            regroundnt.Text = PE(11, nec).ToString();
            recarrots.Text = PE(12, nec).ToString();
            reapriot.Text = PE(13, nec).ToString();
            retomato.Text = PE(14, nec).ToString();
            relettuce.Text = PE(15, nec).ToString();
            rebroccoli.Text = PE(16, nec).ToString();
            regrapes.Text = PE(17, nec).ToString();
            realfalfa.Text = PE(18, nec).ToString();
            resugarcane.Text = PE(19, nec).ToString();
            recloverbars.Text = PE(20, nec).ToString();
            resorghum.Text = PE(21, nec).ToString();
            resoybean.Text = PE(22, nec).ToString();
            recowpeas.Text = PE(23, nec).ToString();
            respinach.Text = PE(24, nec).ToString();
            // After the last call, the list's selection is left on Beetred, because each lookup
            // sets SelectedItem.
            rebeetred.Text = PE(25, nec).ToString();
            backshare.Clicked += (sender, e) =>
            {
                // Back hides the share popup and the share button shows it again. Neither one
                // changes any results.
                popupalertshareView.IsVisible = false;
            };
            bushare.Clicked += (sender, e) =>
            {
                popupalertshareView.IsVisible = true;
            };
            // One client instance is created per page and reused by every email tap.
            HttpClient client = new HttpClient();
            // The plain-text report is built when the button is tapped and handed to a new sharefile
            // instance.
            shareapp.Clicked += (sender, e) => new sharefile(Textsharedata(npsw, datatime, city, name_file, loc, logi, nplog, lati, nplat, sowps, nk, nhco3, nna, nco3, nca, nso4, nmg, ncl, nb, nno3, ntds, nec, ncod, nbod5, necoil, ncoliform, nalkaline, nph));
            shareemail.Clicked += async (sender, e) =>
            {
                // The indicator starts on each tap. The success path hides it, while the other
                // paths stop it.
                emailloding.IsRunning = true;
                // The saved email is read on each tap, so a login made after the page opens is seen.
                string sendemailuser = Xamarin.Essentials.Preferences.Get("emailuserkey", "");
                try
                {
                    // With no saved email, the user is sent to the login page instead of posting
                    // anything.
                    if (sendemailuser != "")
                    {
                        var url = new Uri(string.Format("http://briberen.net/app/android_app1/share_data/sent_to_email_normal.php", string.Empty));
                        // The body is a JSON object holding the recipient, a fixed "Backup"
                        // subject and the full plain-text report.
                        var content = new StringContent(JsonConvert.SerializeObject(new Sendemailwebbackup()
                        {
                            Toemail = sendemailuser,
                            Subjectmail = "Backup",
                            Bodymail = Textsharedata(npsw, datatime, city, name_file, loc, logi, nplog, lati, nplat, sowps, nk, nhco3, nna, nco3, nca, nso4, nmg, ncl, nb, nno3, ntds, nec, ncod, nbod5, necoil, ncoliform, nalkaline, nph),
                        }), Encoding.UTF8, "application/json");

                        // The awaited response is read as text and parsed as a JSON array of
                        // Items, whatever its status code.
                        var response = await client.PostAsync(url, content);
                        var result = response.Content.ReadAsStringAsync().Result;
                        var deserializedContent = JsonConvert.DeserializeObject<List<Items>>(result);
                        // Each returned item overwrites the warning label, so the last item's text
                        // is the one left showing.
                        foreach (var item in deserializedContent)
                        {
                            var text = item.Texte1;
                            emailloding.IsVisible = false;
                            titlewarn.IsVisible = true;
                            titlewarn.Text = text;
                            // Only this exact text turns the label green. Any other message is
                            // shown in red.
                            if (text == "Go to your mail")
                            {
                                titlewarn.BackgroundColor = Color.Green;
                            }
                            else
                            {
                                titlewarn.BackgroundColor = Color.Red;
                            }
                        }
                    }
                    else
                    {
                        // The message is set before navigation, so it is still there when the user
                        // comes back.
                        emailloding.IsRunning = false;
                        titlewarn.Text = "to login, again click";
                        titlewarn.BackgroundColor = Color.Red;
                        await Navigation.PushAsync(new logemail());
                    }
                }
                catch (Exception ex)
                {
                    emailloding.IsRunning = false;
                    // A network or parsing failure ends up here. The connectivity check decides
                    // between a dialog and an inline message.
                    if (Connectivity.NetworkAccess == NetworkAccess.None)
                    {
                        await DisplayAlert(null, "Make sure of an internet connection", "ok");
                    }
                    else
                    {
                        titlewarn.Text = "falied, try to again";
                    }
                }
            };
            shareprint.Clicked += async (sender, e) =>
            {
                // The HTML report is escaped with Uri.EscapeDataString, so its tags and spaces
                // survive as one query parameter.
                await Browser.OpenAsync("http://briberen.net/app/android_app1/share_data/ui_print.php?backup=" + Uri.EscapeDataString(websharedata(npsw, datatime, city, name_file, loc, logi, nplog, lati, nplat, sowps, nk, nhco3, nna, nco3, nca, nso4, nmg, ncl, nb, nno3, ntds, nec, ncod, nbod5, necoil, ncoliform, nalkaline, nph)), BrowserLaunchMode.SystemPreferred);
            };
        }
        /// <summary>
        /// This builds the newline-separated report. It mixes raw inputs, formatted with default
        /// double-to-string, and the label texts set by the constructor, so calling it before the
        /// constructor fills those labels would give empty or stale values.
        /// </summary>
        public string Textsharedata(double npsw, string datatime, string city, string name_file, string loc, string logi, string nplog, string lati, string nplat, string sowps, double nk, double nhco3, double nna, double nco3, double nca, double nso4, double nmg, double ncl, double nb, double nno3, double ntds, double nec, double ncod, double nbod5, double necoil, double ncoliform, double nalkaline, double nph)
        {
            // The Longitude and Latitude lines join two parts with a tab.
            return "Date time :" + datatime + "\nCity :" + city + "\nName of File :" + name_file
                + "\nlocation : " + loc + "\nLongitude : " + logi + "\t" + nplog + "\nLatitude : "
                + lati + "\t" + nplat + "\nSource of Water :" + sowps + "\nk : " + nk + "\nHco3 : " + nhco3 + "\nNa : " + nna + "\nCo3 : " + nco3
                + "\nCa : " + nca + "\nSo4 : " + nso4 + "\nMg : " + nmg + "\nCl : " + ncl + "\nB : " + nb + "\nNo3 : " + nno3 + "\nTDS : " + ntds + "\nEc : " + nec
                + "\nCod : " + ncod + "\nBod5 : " + nbod5 + "\nEcoil : " + necoil + "\nColiform : " + ncoliform + "\nAlkaline : " + nalkaline + "\nPH : " + nph
                + "\nIon Balance :" + reib.Text + "\nT.H :" + reth.Text
                + "\nSodium Adsorption Ratio(SAR) : " + resar.Text + "\nSodium Adsorption Ratio Adjusted(Adj SAR) : " + resara.Text
                + "\nResidual Sodium Carbonate(RSC) : " + rersc.Text + "\nPotential of Salinity(PS) : " + reps.Text + "\nPermeability Index(PI) : " + repi.Text
                + "\nKelly's Ratio(KR) : " + rekr.Text + "\nMagnesium Hazard(MH) : " + remh.Text + "\nBarley : " + rebarley.Text + "\nCotton : " + recotton.Text
                + "\nSugarbeet : " + resugarbeet.Text + "\nDate Palms : " + redatepalms.Text + "\nWheat : " + rewheat.Text + "\nMaize : " + remaize.Text
                + "\nPotato : " + repotato.Text + "\nBeas : " + rebeas.Text + "\nOnions : " + reonions.Text + "\nRice : " + rerice.Text
                + "\nCitrus(Orange) : " + recitrus.Text + "\nGroundnt : " + regroundnt.Text + "\nCarrots : " + recarrots.Text + "\nApriot : " + reapriot.Text
                + "\nTomato : " + retomato.Text + "\nLettuce : " + relettuce.Text + "\nBroccoli : " + rebroccoli.Text + "\nGrapes : " + regrapes.Text + "\nAlfalfa : " + realfalfa.Text
                + "\nSugar Cane : " + resugarcane.Text + "\nClover Bars : " + recloverbars.Text + "\nSorghum : " + resorghum.Text + "\nSoybean : " + resoybean.Text
                + "\nCowPeas : " + recowpeas.Text + "\nSpinach : " + respinach.Text + "\nBeetred : " + rebeetred.Text + "\n\nby IWQG\nAll rights reserved briberen.net";
        }
        /// <summary>
        /// This builds the same content and order as Textsharedata, using &lt;br&gt; as the line
        /// break. It is meant to be escaped and passed as a web query value.
        /// </summary>
        public string websharedata(double npsw, string datatime, string city, string name_file, string loc, string logi, string nplog, string lati, string nplat, string sowps, double nk, double nhco3, double nna, double nco3, double nca, double nso4, double nmg, double ncl, double nb, double nno3, double ntds, double nec, double ncod, double nbod5, double necoil, double ncoliform, double nalkaline, double nph)
        {
            // The coordinate parts are joined with the literal text " <t>" instead of a tab.
            return "Date time :" + datatime + "<br>City :" + city + "<br>Name of File :" + name_file
                + "<br>location : " + loc + "<br>Longitude : " + logi + " <t>" + nplog + "<br>Latitude : "
                + lati + " <t>" + nplat + "<br>Source of Water :" + sowps + "<br>k : " + nk + "<br>Hco3 : " + nhco3 + "<br>Na : " + nna + "<br>Co3 : " + nco3
                + "<br>Ca : " + nca + "<br>So4 : " + nso4 + "<br>Mg : " + nmg + "<br>Cl : " + ncl + "<br>B : " + nb + "<br>No3 : " + nno3 + "<br>TDS : " + ntds + "<br>Ec : " + nec
                + "<br>Cod : " + ncod + "<br>Bod5 : " + nbod5 + "<br>Ecoil : " + necoil + "<br>Coliform : " + ncoliform + "<br>Alkaline : " + nalkaline + "<br>PH : " + nph
                + "<br>Ion Balance :" + reib.Text + "<br>T.H :" + reth.Text
                + "<br>Sodium Adsorption Ratio(SAR) : " + resar.Text + "<br>Sodium Adsorption Ratio Adjusted(Adj SAR) : " + resara.Text
                + "<br>Residual Sodium Carbonate(RSC) : " + rersc.Text + "<br>Potential of Salinity(PS) : " + reps.Text + "<br>Permeability Index(PI) : " + repi.Text
                + "<br>Kelly's Ratio(KR) : " + rekr.Text + "<br>Magnesium Hazard(MH) : " + remh.Text + "<br>Barley : " + rebarley.Text + "<br>Cotton : " + recotton.Text
                + "<br>Sugarbeet : " + resugarbeet.Text + "<br>Date Palms : " + redatepalms.Text + "<br>Wheat : " + rewheat.Text + "<br>Maize : " + remaize.Text
                + "<br>Potato : " + repotato.Text + "<br>Beas : " + rebeas.Text + "<br>Onions : " + reonions.Text + "<br>Rice : " + rerice.Text
                + "<br>Citrus(Orange) : " + recitrus.Text + "<br>Groundnt : " + regroundnt.Text + "<br>Carrots : " + recarrots.Text + "<br>Apriot : " + reapriot.Text
                + "<br>Tomato : " + retomato.Text + "<br>Lettuce : " + relettuce.Text + "<br>Broccoli : " + rebroccoli.Text + "<br>Grapes : " + regrapes.Text + "<br>Alfalfa : " + realfalfa.Text
                + "<br>Sugar Cane : " + resugarcane.Text + "<br>Clover Bars : " + recloverbars.Text + "<br>Sorghum : " + resorghum.Text + "<br>Soybean : " + resoybean.Text
                + "<br>CowPeas : " + recowpeas.Text + "<br>Spinach : " + respinach.Text + "<br>Beetred : " + rebeetred.Text + "<br><br>by IWQG<br>All rights reserved briberen.net";
        }
        /// <summary>
        /// This calls Math.Sqrt, which returns NaN for a negative input, so negative concentrations
        /// spread NaN into SAR, PS and PI.
        /// </summary>
        public double sqrn(double sqrt1)
        {
            return Math.Sqrt(sqrt1);
        }
        /// <summary>
        /// A conv of exactly 0 selects multiplication by 20.04. Any other value, including
        /// negatives, returns the calcium value unchanged.
        /// </summary>
        public double hintcca(double conv, double item)
        {
            double hintcca = 0;
            if (conv == 0)
            {
                hintcca = 20.04 * item;
            }
            else
            {
                hintcca = item;
            }
            return hintcca;
        }
        /// <summary>
        /// This works like hintcca, but uses a factor of 12.15 for magnesium.
        /// </summary>
        public double hintcmg(double conv, double item)
        {
            double hintcmg = 0;
            if (conv == 0)
            {
                hintcmg = 12.15 * item;
            }
            else
            {
                hintcmg = item;
            }
            return hintcmg;
        }
        /// <summary>
        /// row is an index into PEItem, passed as a double and converted back to an int by Sa
        /// and Sb.
        /// </summary>
        public double PE(double row, double ec)
        {
            double a = Sa(row);
            double b = Sb(row);
            // Yield drops linearly once EC passes the crop's threshold a. An EC below a gives more
            // than 100 before the clamp.
            double PE = 100 - (b * (ec - a));
            // The clamp keeps the result between 0 and 100. For example, Barley with EC 20 gives
            // 100 − 7.29 * 14.7 = −7.16, which becomes 0.
            if (PE >= 100)
            {
                PE = 100;
            }
            if (PE <= 0)
            {
                PE = 0;
            }
            return Roun(PE);
        }
        public double Sa(double row)
        {
            // Convert.ToInt32 rounds to the nearest integer. An index outside 0 to 25 makes the
            // list indexer throw.
            int id = Convert.ToInt32(row);
            // Setting SelectedItem changes the visible list's selection as a side effect of
            // reading the value.
            listpe.SelectedItem = PEItem[id];
            return ((DataBasePE)listpe.SelectedItem).Nac;
        }
        /// <summary>
        /// This is the same as Sa, but returns the slope Nbc.
        /// </summary>
        public double Sb(double row)
        {
            int id = Convert.ToInt32(row);
            listpe.SelectedItem = PEItem[id];
            return ((DataBasePE)listpe.SelectedItem).Nbc;
        }
        /// <summary>
        /// Math.Round uses midpoint-to-even by default, so an exact two-place tie rounds toward the
        /// even digit.
        /// </summary>
        public double Roun(double rou1)
        {
            return Math.Round(rou1, 2);
        }
    }
}
