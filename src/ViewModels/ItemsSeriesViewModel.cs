/*
 * Loads the categories of the "series" group into a bindable list and appends categories that the
 * new-item page announces. Each load is guarded by IsBusy, clears the list, queries a fresh
 * repository by group name, and fills the list. The repository is released and the flag reset
 * whether the query succeeds or throws.
 */
using System;
using App2.Models;
using Xamarin.Forms;
using System.Threading.Tasks;
using App2.Helpers;
using App2.Services;
using App2.Views;

namespace App2.ViewModels
{
    public class ItemsSeriesViewModel : BaseViewModel
    {
        public ObservableRangeCollection<Category> Items { get; set; }
        public Command LoadItemsCommand { get; set; }

        public ItemsSeriesViewModel()
        {
            Title = Aplicativo.Title;
            Items = new ObservableRangeCollection<Category>();
            LoadItemsCommand = new Command(async () => await ExecuteLoadItemsCommand());

            // Shares the "AddItem" Category message with ItemsFilmesViewModel, so a new category
            // lands in every live subscriber's list and store call.
            MessagingCenter.Subscribe<NewItemPage, Category>(this, "AddItem", async (obj, item) =>
            {
                Items.Add(item);
                await DataStore.AddItemAsync(item);
            });
        }

        async Task ExecuteLoadItemsCommand()
        {
            // A load that is already running makes this call a no-op.
            if (IsBusy) { return; }
            IsBusy = true;
            Repository<Category> rep = null;

            try
            {
                Items.Clear();

                rep = new Repository<Category>();

                // Only categories of the "series" group are requested.
                var itemsReturn = await rep.GetCategoryAsync("series");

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
                // The finally block keeps IsBusy from staying true after an exception.
                rep?.Dispose();
                IsBusy = false;
            }
        }
    }
}
