/*
 * Loads the subcategories of one category into a bindable list. The constructor keeps the category
 * and wires LoadItemsCommand to ExecuteLoadItemsCommand. That method clears the list, queries a
 * fresh repository with a filter on the category's Id, and fills the list with the results; any
 * exception becomes an alert message.
 */
using App2.Helpers;
using App2.Models;
using App2.Services;
using System;
using Xamarin.Forms;

namespace App2.ViewModels
{
    public class ItemDetailGroupViewModel : BaseViewModel
    {
        public ObservableRangeCollection<SubCategory> Items { get; set; }
        public Command LoadItemsCommand { get; set; }

        public Category Item { get; set; }

        public ItemDetailGroupViewModel(Category item = null)
        {
            Title = item?.Name;
            Item = item;
            Items = new ObservableRangeCollection<SubCategory>();

            LoadItemsCommand = new Command(async () => await ExecuteLoadItemsCommand());
        }

        async System.Threading.Tasks.Task ExecuteLoadItemsCommand()
        {
            // A run that starts while another is in progress returns at once. The check and the
            // set both happen before the first await.
            if (IsBusy) { return; }
            IsBusy = true;
            Repository<SubCategory> rep = null;

            try
            {
                Items.Clear();

                rep = new Repository<SubCategory>();

                // The filter keeps subcategories whose Category equals this category's Id.
                var itemsReturn = await rep.GetSubCategoryAsync(m => m.Category.Equals(Item.Id));

                Items.ReplaceRange(itemsReturn);
            }
            catch (Exception)
            {
                MessagingCenter.Send(new MessagingCenterAlert
                {
                    Title = "Error",
                    Message = "Unable to load items.",
                    Cancel = "OK"
                }, "message");
            }
            finally
            {
                // Runs after both success and failure. It releases the repository and clears
                // IsBusy so that the next refresh is not blocked.
                rep?.Dispose();
                IsBusy = false;
            }
        }
    }
}
