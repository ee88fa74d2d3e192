/*
 * Holds one entry of the table that Listconv builds and lists.
 */
namespace ELBETOR.thinge
{
    public class Databaseconv
    {
        public string Id { get; set; }
        public double Mg { get; set; }
        public double Meq { get; set; }
        public int Sequence { get; set; }
    }
}
