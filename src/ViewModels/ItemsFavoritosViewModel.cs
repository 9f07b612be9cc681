/*
 * Loads the stored favourites into a bindable list. LoadItemsCommand runs ExecuteLoadItemsCommand,
 * which skips while a load is running, empties the list, and asks a fresh repository for
 * favourites with no filter before filling the list. A failure sends an alert, and the repository
 * is disposed and IsBusy cleared either way.
 */
using System;
using Xamarin.Forms;
using System.Threading.Tasks;
using App2.Helpers;
using App2.Models;
using App2.Services;

namespace App2.ViewModels
{
    public class ItemsFavoritosViewModel : BaseViewModel
    {
        public ObservableRangeCollection<Favorito> Items { get; set; }
        public Command LoadItemsCommand { get; set; }

        public ItemsFavoritosViewModel()
        {
            // Shares its title with the other list pages through Aplicativo.Title.
            Title = Aplicativo.Title;
            Items = new ObservableRangeCollection<Favorito>();
            LoadItemsCommand = new Command(async () => await ExecuteLoadItemsCommand());
        }

        async Task ExecuteLoadItemsCommand()
        {
            if (IsBusy) { return; }
            IsBusy = true;
            Repository<Favorito> rep = null;

            try
            {
                Items.Clear();

                rep = new Repository<Favorito>();

                var itemsReturn = await rep.GetFavoritosAsync();

                Items.ReplaceRange(itemsReturn);
            }
            catch (Exception)
            {
                // The alert goes out under the "message" key. The list stays empty because it was
                // cleared before the query.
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
                IsBusy = false;
            }
        }
    }
}
