/*
 * Searches videos by name into a bindable list and also adds videos announced by the new-item
 * page. Callers set Filter before running LoadItemsCommand. The load skips if busy, clears the
 * list, asks a fresh repository for videos whose Name contains Filter, and fills the list; any
 * exception becomes an alert.
 */
using App2.Helpers;
using App2.Models;
using App2.Services;
using App2.Views;
using System;
using Xamarin.Forms;

namespace App2.ViewModels
{
    public class ItemSearchViewModel : BaseViewModel
    {
        public ObservableRangeCollection<Video> Items { get; set; }
        public Command LoadItemsCommand { get; set; }

        public string Tab { get; set; }

        public string Filter { get; set; }

        public ItemSearchViewModel()
        {
            Title = "Voltar para lista";
            Items = new ObservableRangeCollection<Video>();
            LoadItemsCommand = new Command(async () => await ExecuteLoadItemsCommand());

            // Runs when a NewItemPage sends "AddItem" with a Video. The video is shown in the list
            // before it is written to the video store. Messages that carry a Category reach only
            // the Category subscribers.
            MessagingCenter.Subscribe<NewItemPage, Video>(this, "AddItem", async (obj, it) =>
            {
                Items.Add(it);
                await VideoDataStore.AddItemAsync(it);
            });
        }

        async System.Threading.Tasks.Task ExecuteLoadItemsCommand()
        {
            // A second run while one is loading returns immediately.
            if (IsBusy) { return; }
            IsBusy = true;
            Repository<Video> rep = null;

            try
            {
                Items.Clear();

                rep = new Repository<Video>();

                var itemsReturn = await rep.GetVideosAsync(m => m.Name.Contains(Filter));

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
                rep?.Dispose();
                // Cleared in finally, so a failed search does not block the next one.
                IsBusy = false;
            }
        }
    }
}
