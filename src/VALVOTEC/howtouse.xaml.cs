/*
 * Page code-behind whose constructor loads a layout compiled from markup at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ELBETOR.VALVOTEC
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class howtouse : ContentPage
    {
        public howtouse()
        {
            InitializeComponent();
        }
    }
}
