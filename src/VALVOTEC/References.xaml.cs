/*
 * Backs a page whose content is built entirely from its XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ELBETOR.VALVOTEC
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class References : ContentPage
    {
        public References ()
		{
			// Without this call the page would show no references.
			InitializeComponent ();
		}
	}
}
