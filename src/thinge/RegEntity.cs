/*
 * SQLite table row whose ID the database assigns on insert; SqlHelper finds existing rows by
 * codeshare.
 */
namespace ELBETOR.thinge
{
    public class RegEntity
    {
        [SQLite.PrimaryKey, SQLite.AutoIncrement]
        public int ID { get; set; }

        public string name_of_file { get; set; }
        public string city { get; set; }
        public string location { get; set; }
        public string datetime { get; set; }
        public string codeshare { get; set; }
    }
}
