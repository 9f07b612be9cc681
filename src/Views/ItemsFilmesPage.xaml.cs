/*
 * Shows the categories that an ItemsFilmesViewModel loads; a tapped category pushes its
 * ItemDetailGroupPage, and the add action pushes a NewItemPage.
 */
using App2.Models;
using App2.ViewModels;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace App2.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ItemsFilmesPage : ContentPage
    {
        readonly ItemsFilmesViewModel viewModel;

        public ItemsFilmesPage()
        {
            InitializeComponent();

            BindingContext = viewModel = new ItemsFilmesViewModel();
        }

        async void OnItemTapped(object sender, ItemTappedEventArgs e)
        {
            // Each row is cast to Category, so the view model's items must be Category objects.
            await Navigation.PushAsync(new ItemDetailGroupPage((Category)e.Item));
        }

        async void AddItem_Clicked(object sender, EventArgs e)
        {
            await Navigation.PushAsync(new NewItemPage());
        }

        /// <summary>
        /// The list is loaded when the page first appears with it empty.
        /// </summary>
        protected override void OnAppearing()
        {
            base.OnAppearing();

            // Appearing fires again on return from a pushed page; the list reloads then only if it
            // is still empty.
            if (viewModel.Items.Count == 0)
                viewModel.LoadItemsCommand.Execute(null);
        }
    }
}
