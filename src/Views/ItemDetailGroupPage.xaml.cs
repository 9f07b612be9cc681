/*
 * Lists one category's subcategories: the page binds to an ItemDetailGroupViewModel built from the
 * category, and a tapped row pushes an ItemDetailPage for that subcategory.
 */
using App2.Models;
using App2.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace App2.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ItemDetailGroupPage : ContentPage
    {
        readonly ItemDetailGroupViewModel viewModel;

        public ItemDetailGroupPage(Category item)
        {
            InitializeComponent();

            BindingContext = viewModel = new ItemDetailGroupViewModel(item);
        }

        async void OnItemTapped(object sender, ItemTappedEventArgs e)
        {
            await Navigation.PushAsync(new ItemDetailPage((SubCategory)e.Item));
        }

        /// <summary>
        /// The list is loaded when the page first appears with it empty.
        /// </summary>
        protected override void OnAppearing()
        {
            base.OnAppearing();

            // Appearing fires again on return from a pushed page; a list that loaded nothing is
            // then loaded again.
            if (viewModel.Items.Count == 0)
                viewModel.LoadItemsCommand.Execute(null);
        }
    }
}
