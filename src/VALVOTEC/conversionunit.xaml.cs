/*
 * Converts a typed amount between ppm and meq/l by multiplying it by factors that thinge.Listconv
 * looks up from an ion index. The constructor gets the ion's display name and index, shows each
 * factor beside its entry, and makes the Select button open the ion list page. Each Result button
 * parses its own entry and writes the product, rounded to two decimals, onto its unit label.
 */
using System;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

/*
* Receive and convert the values passed from the previous screen
*
* Include the index of the value working the ions saved in the view
* and Index of the ion necessary to perform the transformation
*/
namespace ELBETOR.VALVOTEC
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class conversionunit : ContentPage
    {
        public conversionunit (string naconv, int nconv)
        {
            InitializeComponent();
            
            seemh.Clicked += async (sender, e) =>
            {
                await Navigation.PushAsync(new thinge.Listconv());
            };
            
            //If the name variable is not the default, the value is to be changed to the name variable value
            if (naconv != "not name") seemh.Text = naconv;

            //Change the numbers on the label
            if (nconv != 99999)
            {
                // Passing 1 as the amount shows the bare factor, so the user sees the multiplier
                // before typing. This is skipped when nconv is 99999, which leaves the "value"
                // text.
                getvaluemeq.Text = Mg(nconv, 1).ToString();
                getvalueppm.Text = Meq(nconv, 1).ToString();
            }


            //The function inside is the ppm conversion to be meq/l
            resultppm.Clicked += (sender, e) =>
            {
                double im;
                // Empty or non-numeric text exits early, leaving the previous result shown.
                if (!double.TryParse(enterppm.Text, out im)) return;
                // A product of 3.14159 shows as 3.14.
                reoutputppm.Text = Math.Round(Meq(nconv, im), 2).ToString();
            };

            //Convert meq/l to ppm
            resultmeq.Clicked += (sender, e) =>
            {
                double iem;
                if (!double.TryParse(entermeq.Text, out iem)) return;
                reoutputmeq.Text = Math.Round(Mg(nconv, iem), 2).ToString();
            };
        }

        /*
         * ppm meq / l change value
         *
         * Function with two variables.
         * sequence : Obtaining parameters ion necessary for conversion.
         * nitem : the value passed by the user to convert
         */
        public double Meq(double sequence, double nitem)
        {
            // Obtaining the molecular weight of the obtained conversion molecule
            thinge.Listconv convc = new thinge.Listconv();
            // Each call builds a new Listconv just to read one factor.
            return convc.Smgconv(sequence) * nitem;
        }
        /*
         * meq/l converts ppm
         */
        public double Mg(double sequence, double nitem)
        {
            thinge.Listconv convc = new thinge.Listconv();
            return convc.Smeqconv(sequence) * nitem;
        }
    }
}
