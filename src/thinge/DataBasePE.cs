/*
 * Pairs a crop name with two numeric values, Nac and Nbc.
 */
namespace ELBETOR.thinge
{
    public class DataBasePE
    {
        public string Namecrop { get; set; }
        public double Nac { get; set; }
        public double Nbc { get; set; }
    }
}
