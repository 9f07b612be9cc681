/*
 * Loads the categories of the "filmes" group into a bindable list and appends categories announced
 * by the new-item page. Loading follows a guard, clear, query, fill and dispose sequence, with the
 * group name passed to GetCategoryAsync.
 */
using App2.Helpers;
using App2.Models;
using App2.Services;
using App2.Views;
using System;
using Xamarin.Forms;

namespace App2.ViewModels
{
    public class ItemsFilmesViewModel : BaseViewModel
    {
        public ObservableRangeCollection<Category> Items { get; set; }
        public Command LoadItemsCommand { get; set; }

        public ItemsFilmesViewModel()
        {
            Title = Aplicativo.Title;
            Items = new ObservableRangeCollection<Category>();
            LoadItemsCommand = new Command(async () => await ExecuteLoadItemsCommand());

            // ItemsSeriesViewModel subscribes to the same "AddItem" message with a Category. While
            // both exist, one category sent by NewItemPage is added to both lists, and
            // AddItemAsync is called once by each subscriber.
            MessagingCenter.Subscribe<NewItemPage, Category>(this, "AddItem", async (obj, item) =>
            {
                Items.Add(item);
                await DataStore.AddItemAsync(item);
            });
        }

        async System.Threading.Tasks.Task ExecuteLoadItemsCommand()
        {
            // The busy guard keeps a second refresh from clearing the list while the first is
            // still filling it.
            if (IsBusy) { return; }
            IsBusy = true;
            Repository<Category> rep = null;

            try
            {
                Items.Clear();

                rep = new Repository<Category>();

                // The group name is the only thing that separates this query from the series and
                // tv loads.
                var itemsReturn = await rep.GetCategoryAsync("filmes");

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
                // Disposes the repository and clears IsBusy on every exit from the try block.
                rep?.Dispose();
                IsBusy = false;
            }
        }       
    }
}
