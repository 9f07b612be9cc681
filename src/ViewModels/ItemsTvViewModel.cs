/*
 * Loads the categories of the "tv" group into a bindable list. Unlike the film and series view
 * models, it does not subscribe to new-item messages, so its list changes only through
 * LoadItemsCommand. Each load is guarded by IsBusy, clears the list, queries a fresh repository,
 * and fills the list, with an alert on failure.
 */
using App2.Helpers;
using App2.Models;
using App2.Services;
using App2.Views;
using System;
using Xamarin.Forms;

namespace App2.ViewModels
{
    public class ItemsTvViewModel : BaseViewModel
    {
        public ObservableRangeCollection<Category> Items { get; set; }
        public Command LoadItemsCommand { get; set; }

        public ItemsTvViewModel()
        {
            Title = Aplicativo.Title;
            Items = new ObservableRangeCollection<Category>();
            LoadItemsCommand = new Command(async () => await ExecuteLoadItemsCommand());
        }

        async System.Threading.Tasks.Task ExecuteLoadItemsCommand()
        {
            // Returns at once if a load is in progress.
            if (IsBusy) { return; }
            IsBusy = true;
            Repository<Category> rep = null;

            try
            {
                Items.Clear();

                rep = new Repository<Category>();

                // The group name selects which categories the repository returns.
                var itemsReturn = await rep.GetCategoryAsync("tv");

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
                // Releases the repository and clears the busy flag on both success and failure.
                rep?.Dispose();
                IsBusy = false;
            }
        }
    }
}
