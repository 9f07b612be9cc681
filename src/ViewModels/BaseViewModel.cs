/*
 * Base class for the view models: it holds the busy flag and the page title, and raises change
 * notifications through SetProperty. The three store properties are expression-bodied, so
 * DependencyService is asked again on every read.
 */
using App2.Helpers;
using App2.Models;
using App2.Services;
using Xamarin.Forms;

namespace App2.ViewModels
{
    public class BaseViewModel : ObservableObject
    {
        public IDataStore<Category> DataStore => DependencyService.Get<IDataStore<Category>>();

        public IDataStore<Video> VideoDataStore => DependencyService.Get<IDataStore<Video>>();

        public IDataStore<Favorito> FavoritoDataStore => DependencyService.Get<IDataStore<Favorito>>();

        /// <summary>
        /// Guard that the derived load commands check and set so their loads do not overlap.
        /// </summary>
        bool isBusy = false;
        public bool IsBusy
        {
            get { return isBusy; }
            set { SetProperty(ref isBusy, value); }
        }

        string title = string.Empty;
        public string Title
        {
            get { return title; }
            set { SetProperty(ref title, value); }
        }

        public BaseViewModel()
        {

        }
    }
}
