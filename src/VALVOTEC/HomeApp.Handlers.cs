/*
 * Restores saved water-sample records from a remote PHP service and handles the entry form's input
 * events. getandsend first asks the service how many pages exist for the stored email, then posts
 * one request per page and saves each returned item into the local database. It then binds the
 * list and attaches a tap handler, once per page instance, that calls getbackupdata with the
 * tapped item's code. getbackupdata fetches one full record and copies its values into the form's
 * entries and pickers. passic and checkedselected turn picker and checkbox state into the npsw,
 * npuc, nplog, nplat and sowps fields and into labels. Conv scales concentrations with Meq before
 * pushing a Selection page.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Essentials;
using Newtonsoft.Json;
using System.Net.Http;

namespace ELBETOR.VALVOTEC
{
	public partial class HomeApp : ContentPage
	{
       /// <summary>
       /// Set after the ItemTapped handler is attached, so repeated getandsend calls do not add
       /// more handlers; without it one tap would start one fetch per earlier call.
       /// </summary>
       bool backuptapwired;
       public async Task getandsend()
       {
            HttpClient http = new HttpClient();
            
            // Falls back to an empty string when no email has been stored.
            string emailuser = Xamarin.Essentials.Preferences.Get("emailuserkey", "");
   
            // The first call uses typeOperation=getnumber, and the email is escaped so characters
            // like '+' or '@' survive the query string.
            var urinumber = new Uri(string.Format("http://samplehost.example/app/android_app1/save_get_data/get_data_menu_backup.php?" + "typeOperation=getnumber"+ "&emailget="+ Uri.EscapeDataString(emailuser ?? ""), string.Empty));
       
            var numberresponse = await http.GetAsync(urinumber);
            var numberjson = numberresponse.Content.ReadAsStringAsync().Result;
            
            var numberdata = JsonConvert.DeserializeObject<List<emailsearch>>(numberjson);

            // The page count comes from the last element of the response; for example [{number:
            // 3}] gives 3, and an empty list leaves 0.
            int numberpages = 0;
            foreach (var datamain in numberdata)
            {
                numberpages = datamain.number;
            }
            
            var uridata = new Uri(string.Format("http://samplehost.example/app/android_app1/save_get_data/get_data_menu_backup.php?" + "typeOperation=getdata", string.Empty));
            
            int page = 1;
            
            // Zero pages sends the code to the "Not Data" branch without posting anything.
            if(numberpages != 0)
            {
            do {
            
            
            // Each request carries the total page count in number and the current page in
            // numberlast; with numberpages = 3 the loop posts pages 1, 2 and 3.
            var request = new emailsearch(){
                   email = emailuser,
                   number = numberpages,
                   numberlast = page
                };
               
            var content = new StringContent(JsonConvert.SerializeObject(request), Encoding.UTF8, "application/json");
            var dataresponse = await http.PostAsync(uridata, content);
            var datajson = dataresponse.Content.ReadAsStringAsync().Result;
           
            var data = JsonConvert.DeserializeObject<List<Itemsdata>>(datajson);
            
                    // Each returned item is copied field by field into a RegEntity and saved
                    // locally, so the list below shows rows from every page.
                    foreach(Itemsdata item in data)
                    {
                        thinge.RegEntity saveitem = new thinge.RegEntity();
                        saveitem.city = item.city;
                        saveitem.name_of_file = item.name_of_file;
                        saveitem.location = item.location;
                        saveitem.datetime = item.datetime;
                        saveitem.codeshare = item.codeshare;
                        
                        App.Database.SaveItem(saveitem);
                    } 
                    page = page + 1;
                } while (page <= numberpages);
                
            // Clearing the source first makes the list view drop its old rows before it shows the
            // current database contents.
            listgetdata.ItemsSource  = null;
            listgetdata.ItemsSource  = App.Database.GetItems();
            
            if (!backuptapwired)
            listgetdata.ItemTapped += async (sender, e) =>
            {
                // The loading popup shown here is hidden by getbackupdata when its fetch finishes
                // or fails.
                popupalertloding.IsVisible = true;
                thinge.RegEntity entity = e.Item as thinge.RegEntity;

                // getbackupdata is async void and is not awaited, so the popups and toolbar below
                // change as soon as it reaches its first await.
                getbackupdata(entity.codeshare);
                
                popupalertgetbackupview.IsVisible = false;
                popupalertbackup.IsVisible = false;
                
                // Restores the toolbar to the backup and login buttons.
                ToolbarItems.Remove(buttonback);
                
                ToolbarItems.Clear();
                ToolbarItems.Add(buttonbackup);
                ToolbarItems.Add(buttonlogin);
            };
            backuptapwired = true;
            
            popupalertgetbackupview.IsVisible = true;
            
            }
            else
            {
                await DisplayAlert(null, "Not Data", "OK");
                popupalertgetbackupview.IsVisible = false;
                popupalertbackup.IsVisible = false;
                
                ToolbarItems.Remove(buttonback);
                
                ToolbarItems.Clear();
                ToolbarItems.Add(buttonbackup);
                ToolbarItems.Add(buttonlogin);
            }
            
            // Runs after either branch, so the table starts empty on the next getandsend call.
            App.Database.GetConnection().DeleteAll<thinge.RegEntity>();

 
       }
       
       /// <summary>
       /// Looks up one record by its share code and fills the form from it; any exception from the
       /// request, parsing or UI updates is turned into an alert.
       /// </summary>
       public async void  getbackupdata(string codeshare)
        {
          try
            {
               HttpClient http = new HttpClient();
               var uricode = new Uri(string.Format("http://samplehost.example/app/android_app1/save_get_data/get_code_share.php?" + "code_share=" + codeshare, string.Empty));

               var response = await http.GetAsync(uricode);
               var json  = response.Content.ReadAsStringAsync().Result;
            
               var data = JsonConvert.DeserializeObject<List<valuedata>>(json);
               

                    foreach(valuedata getdata in data)
                    {
                        // A record whose message field equals "Not Found" only raises an alert and
                        // leaves the form unchanged.
                        if(getdata.gmessage == "Not Found") {
                            
                            await DisplayAlert(null, "Not Found, Check the code or again click", "ok");
                            
                        } else {
                       
                       city.Text = getdata.gcity;
                       name_of_file.Text = getdata.gname_of_file;
                       location.Text = getdata.glocation;
                       // Coordinates are filled only when the record's flag is "yes"; otherwise
                       // the coordinate fields keep their current values.
                       if(getdata.activation_check_coordinates == "yes") {
                        chcoord.IsChecked = true;
                        relongi.Text = getdata.getlong;
                        
                        // Uses the same index mapping that passic reads back: index 0 for "N" and
                        // index 1 for anything else; plat follows the same pattern with "E".
                        if(getdata.getlonse == "N") {plog.SelectedIndex = 0 ;} else { plog.SelectedIndex = 1 ;}
                        
                        relati.Text = getdata.getlati;
                        
                        if(getdata.getlatse == "E") {plat.SelectedIndex = 0 ;} else { plat.SelectedIndex = 1 ;}
                       }
                        

                       // Uses the same name order as passic's sowps mapping; an unrecognised value
                       // leaves the picker where it was.
                       if (getdata.sesow == "River") {psw.SelectedIndex = 0;} else if (getdata.sesow == "Chanal") {psw.SelectedIndex = 1;} else if (getdata.sesow == "Lake") {psw.SelectedIndex = 2;} else if (getdata.sesow == "Well") {psw.SelectedIndex = 3;} else if (getdata.sesow == "Drainage") {psw.SelectedIndex = 4;} else if (getdata.sesow == "Groundwater") {psw.SelectedIndex = 5;} else if (getdata.sesow == "Marshland") {psw.SelectedIndex = 6;} else if (getdata.sesow == "Dam") {psw.SelectedIndex = 7;}

                        // Index 1 is the unit choice for which passic sets npuc = 1 and shows the
                        // B and NO3 unit checkboxes.
                        punit.SelectedIndex = 1;
                        na.Text = getdata.getna;
                        co3.Text = getdata.getco3;
                        ca.Text = getdata.getca;
                        hco3.Text = getdata.gethco3;
                        k.Text = getdata.getk;
                        so4.Text = getdata.getso4;
                        mg.Text = getdata.getmg;
                        cl.Text = getdata.getcl;
                        b.Text = getdata.getb;
                        no3.Text = getdata.getno3;
                        
                        // Index 0 makes passic label the tds entry "TDS", which matches the getTDS
                        // value written next; the assignment runs only when the index differs.
                        if(ptds.SelectedIndex != 0 ) {
                            ptds.SelectedIndex = 0;
                        }
                        
                        tds.Text = getdata.getTDS;
                        ph.Text = getdata.getPH;
                        alkaline.Text = getdata.getalkaline;
                        cod.Text = getdata.getcod;
                        bod5.Text = getdata.getbod5;
                        ecoil.Text = getdata.getecoil;
                        coliform.Text = getdata.getcoliform;
                        }
                    }
            
            }
            
            catch (Exception e) {
                await DisplayAlert("failed", "Check the code or again click", "ok");
            }
            
            // Reached after success or failure, so the loading popup never stays up.
            popupalertloding.IsVisible = false;
        }
        
	    public string MyDateString
	    {
	      // Formats as four-digit year, two-digit month and two-digit day joined by dashes.
	      get { return MyDate.ToString("yyyy-MM-dd"); }
	    }
	    /// <summary>
	    /// Removes every character that is not a digit or a dot; for example "12a.5" becomes
	    /// "12.5". Input with several dots, such as "1.2.3", passes through unchanged.
	    /// </summary>
	    void techen(object sender, TextChangedEventArgs e)
		{
			if (!Regex.IsMatch(e.NewTextValue, "^[0-9.]+$", RegexOptions.CultureInvariant))
			{
				((Entry)sender).Text = Regex.Replace(e.NewTextValue, "[^0-9.]", String.Empty);
			}
		}
		
		void passic(object sender, EventArgs e)
		{
		    
		    if(punit.SelectedIndex == 1)
            {
                // The alert is not awaited, so the field updates below run while it is still
                // showing.
                DisplayAlert("warning","Items units will be converted from ppm or mg/l to meq/l.", "Ok");
            }
		    
		     // npsw is 3 only for the Well entry (index 3); every other source gives 0.
		     if(psw.SelectedIndex == 3) { npsw = 3; } else { npsw = 0; }
				
				// Index 0 hides the B and NO3 unit checkboxes and their labels and sets npuc to 0;
				// any other index shows them and sets npuc to 1.
				if(punit.SelectedIndex == 0) { 
				    
				    chb.IsVisible = false; 
				    chno3.IsVisible = false; 
				    hchb.IsVisible = false; 
				    hchno3.IsVisible = false; 
				    npuc = 0;
				    
				}
				else { 
				    
				    chb.IsVisible = true; 
				    chno3.IsVisible = true; 
				    hchb.IsVisible = true; 
				    hchno3.IsVisible = true; 
				    npuc = 1;
				    
				}
				
				if(ptds.SelectedIndex == 0) {
				    
				    tds.Placeholder = "TDS";
				    
				}
				else {
				    
				    tds.Placeholder = "Ec";
				    
				}
				
				if(plog.SelectedIndex == 0) { nplog = "N"; } else { nplog = "S"; }
				
				if(plat.SelectedIndex == 0) { nplat = "E"; } else { nplat = "W"; }
				
				if(psw.SelectedIndex == 0) { 
				    
				    sowps = "River";
				    
				} else if(psw.SelectedIndex == 1) {
				    
				    sowps = "Chanal";
				    
				} else if(psw.SelectedIndex == 2) {
				    
				    sowps = "Lake";
				    
				} else if(psw.SelectedIndex == 3) {
				    
				    sowps = "Well";
				    
				} else if(psw.SelectedIndex == 4) {
				    
				    sowps = "Drainage";
				    
				} else if(psw.SelectedIndex == 5) {
				    
				    sowps = "Groundwater";
				    
				} else if(psw.SelectedIndex == 6) {
				    
				    sowps = "Marshland";
				    
				} else if(psw.SelectedIndex == 7) {
				    
				    sowps = "Dam";
				    
				}
		}

		 /// <summary>
		 /// Each unit label shows meq/l when its checkbox is checked and mg/l otherwise. The
		 /// coordinate entries and pickers are enabled only while chcoord is checked.
		 /// </summary>
		 void checkedselected(object sender, CheckedChangedEventArgs e) 
		 {
		     if(chb.IsChecked) {
		         
		        hchb.Text = "meq/l"; 
		         
		     } else { 
		         
		        hchb.Text = "mg/l"; 
		         
		     }
		     
		     if(chno3.IsChecked) {
		       
		        hchno3.Text = "meq/l";  
		        
		     } else {
		         
		        hchno3.Text = "mg/l";  
		         
		     }
		     
		       if(chcoord.IsChecked) {
		         
		        relongi.IsEnabled= true; 
		        plog.IsEnabled = true; 
		        relati.IsEnabled = true ;
		        plat.IsEnabled = true;
		         
		     } else { 
		         
		        relongi.IsEnabled= false; 
		        plog.IsEnabled= false; 
		        relati.IsEnabled= false; 
		        plat.IsEnabled= false;
		         
		     }
         }
		
		/// <summary>
		/// Activating the item runs its Clicked handler as if the user had tapped it.
		/// </summary>
		void cancelgetbackup(object sender, EventArgs e)
		{
		    ((IMenuItemController)buttonback).Activate();
		}
		
		/// <summary>
		/// The major ions always go through Meq. B and NO3 are converted only when their checkboxes
		/// are checked; otherwise they are passed on as entered. All other values go to Selection
		/// unchanged.
		/// </summary>
		public void Conv(string datatime, string city, string name_file, string loc, string logi, string nplog, string lati, string nplat, string sowps, double nk, double nhco3, double nna, double nco3, double nca, double nso4, double nmg, double ncl, double nb, double nno3, double ntds, double nec, double ncod, double nbod5, double necoil, double ncoliform, double npuc, double nalkaline, double nph, double npsw)
		{
		    
            double enk;
            
            double enhco3;
            
            double enna;
            
            double enco3;
            
            double enca;
            
            double enso4;
            
            double enmg;
            
            double encl;
            
            double enb;
          
		    // Each first argument selects a factor from Listconv.Smgconv, and the result is that
		    // factor times the entered value.
		    enk = Meq(22, nk);
            
		    enhco3 = Meq(16, nhco3);
            
		    enna = Meq(27, nna);

		    enco3 = Meq(7, nco3);
       
		    enca = Meq(5, nca);
            
		    enso4 = Meq(35, nso4);
            
		    enmg = Meq(24, nmg);
            
		    encl = Meq(6, ncl);
            
		    if(chb.IsChecked) {
		        
			    enb = Meq(1, nb);
			    
		    }else {
		      
			    enb = nb;
			    
		    }
		
            double enno3;
            
            if(chno3.IsChecked) {
            
                enno3 = Meq(30, nno3);
                
            }else {
            
                enno3 = nno3;
                
            }
		    
		    Meq(1, nb);

		    Meq(30, nno3);
		 
		    // PushAsync is not awaited, so Conv returns as soon as navigation starts.
		    Navigation.PushAsync(new Selection(datatime, city, name_file, loc, logi, nplog, lati, nplat, sowps, enk, enhco3, enna, enco3, enca, enso4, enmg, encl, enb, enno3, ntds, nec, ncod, nbod5, necoil, ncoliform, npuc, nalkaline, nph, npsw));
        
        }
        
      /// <summary>
      /// A new Listconv is created on each call. The result is Smgconv(sequence) × nitem, so an
      /// input of 0 gives 0 for any factor, and doubling the input doubles the result.
      /// </summary>
      public double Meq(double sequence , double nitem) {      
            thinge.Listconv convc = new thinge.Listconv();
            return convc.Smgconv(sequence) * nitem;
      }
      
      /// <summary>
      /// Scales nitem by Smeqconv(sequence) instead, working in the opposite direction to Meq.
      /// </summary>
      public double Mg(double sequence , double nitem) {      
            thinge.Listconv convc = new thinge.Listconv();
            return convc.Smeqconv(sequence) * nitem;
      }
	}
}
