/*
 * Code-behind that loads the dark colour set from its XAML into this resource dictionary.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ELBETOR.ThemeResources
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DarkTheme : ResourceDictionary
    {
        public DarkTheme()
        {
            InitializeComponent();
        }
    }
}
