/*
 * Tabbed page whose InitializeComponent call loads all its tabs and layout from XAML compiled at
 * build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace App2.Views
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class OwnerPage2 : TabbedPage
	{

		public OwnerPage2 ()
		{
			InitializeComponent ();

		}
	}
}
