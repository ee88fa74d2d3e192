using System.Runtime.CompilerServices;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ELBETOR.VALVOTEC {
    public partial class howtouse : ContentPage {
    }
}
