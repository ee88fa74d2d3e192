/*
 * Code-behind that loads the light colour set from its XAML into this resource dictionary.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ELBETOR.ThemeResources
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LightTheme : ResourceDictionary
    {
        public LightTheme()
        {
            InitializeComponent();
        }
    }
}
