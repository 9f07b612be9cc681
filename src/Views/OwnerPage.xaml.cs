/*
 * Tabbed page with no code-behind logic, built entirely by its XAML markup, which is compiled at
 * build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace App2.Views
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class OwnerPage : TabbedPage
	{
		public OwnerPage ()
		{
			InitializeComponent();
		}
	}
}
