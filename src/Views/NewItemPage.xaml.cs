/*
 * Builds a prefilled Category bound to the form and, on save, broadcasts it as "AddItem" before
 * returning to the root page.
 */
using App2.Models;
using System;

using Xamarin.Forms;

namespace App2.Views
{
    public partial class NewItemPage : ContentPage
    {
        public Category Item { get; set; }

        public NewItemPage()
        {
            InitializeComponent();

            Item = new Category
            {
                Name = "Item name",
                Image = "http://i.imgur.com/smfcuPe.jpg"
            };

            // Binding to the page itself lets the XAML reach fields through Item.
            BindingContext = this;
        }

        async void Save_Clicked(object sender, EventArgs e)
        {
            MessagingCenter.Send(this, "AddItem", Item);
            await Navigation.PopToRootAsync();
        }
    }
}
