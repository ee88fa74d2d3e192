using System.Runtime.CompilerServices;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ELBETOR.VALVOTEC {
    [XamlCompilation (XamlCompilationOptions.Compile)]
    public partial class howtouse : ContentPage {
    }
}
