/*
 * Tabbed page with an empty code-behind; the compiled XAML defines every tab and control it shows.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace App2.Views
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class OwnerPage3 : TabbedPage
	{

		public OwnerPage3 ()
		{
			InitializeComponent ();

		}
	}
}
