/*
 * Tabbed page holding no logic of its own; InitializeComponent builds it from the XAML compiled at
 * build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace App2.Views
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class OwnerPage4 : TabbedPage
	{

		public OwnerPage4 ()
		{
			InitializeComponent ();

		}
	}
}
