/*
 * Code-behind for a page whose constructor builds its layout from markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using ELBETOR.MisModelos;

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
