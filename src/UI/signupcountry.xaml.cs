/*
 * Code-behind for a page whose constructor builds its layout from markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ELBETOR.UI
{
	public partial class signupcountry : ContentPage
	{
		public signupcountry()
		{
			InitializeComponent();
		}
	}
}
