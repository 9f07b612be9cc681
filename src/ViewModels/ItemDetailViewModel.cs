/*
 * Loads the videos of one subcategory into a bindable list. LoadItemsCommand runs
 * ExecuteLoadItemsCommand, which empties the list, asks a fresh repository for videos whose TvgId
 * equals the subcategory's Name, and fills the list. Any exception becomes an alert, and the
 * finally block disposes the repository and clears IsBusy.
 */
using App2.Helpers;
using App2.Models;
using App2.Services;
using System;
using Xamarin.Forms;

namespace App2.ViewModels
{
    public class ItemDetailViewModel : BaseViewModel
    {
        public ObservableRangeCollection<Video> Items { get; set; }
        public Command LoadItemsCommand { get; set; }

        public SubCategory Item { get; set; }

        public ItemDetailViewModel(SubCategory item = null)
        {
            Title = item?.Name;
            Item = item;
            Items = new ObservableRangeCollection<Video>();

            LoadItemsCommand = new Command(async () => await ExecuteLoadItemsCommand());
        }

        async System.Threading.Tasks.Task ExecuteLoadItemsCommand()
        {
            if (IsBusy) { return; }
            IsBusy = true;
            Repository<Video> rep = null;

            try
            {
                // Clearing before the query means a failed load leaves the list empty rather than
                // showing the previous results.
                Items.Clear();

                rep = new Repository<Video>();

                var itemsReturn = await rep.GetVideosAsync(m => m.TvgId.Equals(Item.Name));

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
                // Because of the null-conditional call, a failure before the repository was
                // created still reaches the IsBusy reset.
                rep?.Dispose();
                IsBusy = false;
            }
        }
    }
}
