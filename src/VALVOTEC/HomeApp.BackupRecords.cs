/*
 * Declares three nested record types inside the partial page class. They hold only public
 * auto-properties with no logic, and the implicit parameterless constructors plus settable
 * properties let Newtonsoft.Json or SQLite-net fill them by property name.
 */
using System.Net.Http;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ELBETOR.VALVOTEC
{
	public partial class HomeApp : ContentPage
	{
		/// <summary>
		/// Every property is a string, including coordinates and numeric readings such as pH. The
		/// type accepts any text, empty or non-numeric, so parsing and range checks must happen
		/// wherever the values are read.
		/// </summary>
		public class valuedata
		{
			public string gmessage { get; set; }
			public string gdate_time_stored { get; set; }
			public string gcity { get; set; }
			public string gname_of_file { get; set; }
			public string glocation { get; set; }
			public string activation_check_coordinates { get; set; }
			public string getlong { get; set; }
			public string getlonse { get; set; }
			public string getlati { get; set; }
			public string getlatse { get; set; }
			public string sesow { get; set; }
			public string getna { get; set; }
			public string getk { get; set; }
			public string getmg { get; set; }
			public string getco3 { get; set; }
			public string gethco3 { get; set; }
			public string getso4 { get; set; }
			public string getcl { get; set; }
			public string getca { get; set; }
			public string getb { get; set; }
			public string getno3 { get; set; }
			public string getPH { get; set; }
			public string getalkaline { get; set; }
			public string getcod { get; set; }
			public string getbod5 { get; set; }
			public string getecoil { get; set; }
			public string getcoliform { get; set; }
			public string getTDS { get; set; }
		}
		/// <summary>
		/// The two int properties default to zero when never assigned, so an explicit zero cannot
		/// be told apart from a missing value.
		/// </summary>
		public class emailsearch
		{
			public string email { get; set; }
			public int number { get; set; }
			public int numberlast { get; set; }
		}
		public class Itemsdata
		{
			public string city { get; set; }
			public string name_of_file { get; set; }
			public string location { get; set; }
			/// <summary>
			/// Held as text rather than DateTime, so comparing two values compares characters, not
			/// moments in time.
			/// </summary>
			public string datetime { get; set; }
			public string codeshare { get; set; }
		}
    }
}
