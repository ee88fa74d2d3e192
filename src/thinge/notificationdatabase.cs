/*
 * Row shape for stored notices: an auto-numbered integer key and five text fields, with the time
 * kept as a string.
 */
using SQLite;
using Xamarin.Forms;

namespace ELBETOR.thinge
{
    public class notificationdatabase
    {
        [PrimaryKey,AutoIncrement]
        public int id { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public string Url { get; set; }
        public string Imageurl { get; set; }
        public string Datetime { get; set; }
    }
}
