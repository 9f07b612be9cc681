/*
 * Sets up the app: registers repository-backed data stores, shows "message" alerts from list view
 * models, picks the start page and starts OneSignal. SetInitPage counts stored categories; with
 * none it opens the search page, otherwise the Tab of a stored RetVersao chooses which owner page
 * is shown.
 */
using App2.Helpers;
using App2.Services;
using App2.Views;
using System.Linq;
using Com.OneSignal;
using App2.Models;
using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace App2
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class App : Application
    {
        public App()
        {
            InitializeComponent();

            // Maps each IDataStore interface to its Repository, so DependencyService lookups for
            // these three types return a repository.
            DependencyService.Register<IDataStore<Category>, Repository<Category>>();
            DependencyService.Register<IDataStore<Video>, Repository<Video>>();
            DependencyService.Register<IDataStore<Favorito>, Repository<Favorito>>();

            // Load errors of the list view models are shown as an alert.
            MessagingCenter.Subscribe<MessagingCenterAlert>(this, "message", alert => MainPage?.DisplayAlert(alert.Title, alert.Message, alert.Cancel));

            // SetInitPage is async void, so the constructor can go on to OneSignal while the page
            // is still being chosen.
            SetInitPage();

            OneSignal.Current.StartInit("YOUR_ONESIGNAL_APP_ID")
                .EndInit();
        }

        public static async void SetInitPage()
        {
            var categories = new Repository<Category>();
            int count = await categories.Count();
            categories.Dispose();

            // Zero categories opens SearchPage; any other count reads the stored RetVersao
            // instead.
            if(count == 0){
                Application.Current.MainPage = new NavigationPage(new SearchPage());
            }
            else{
                var repository = new Repository<RetVersao>();
                // Takes a RetVersao whose Id is not the empty string.
                RetVersao versao = await repository.Get(m => m.Id != string.Empty);
                repository.Dispose();

                // "TV", "TVeFILME" and "TVeSERIE" pick OwnerPage2, 3 and 4; any other Tab falls
                // back to OwnerPage.
                switch (versao.Tab){
                    case "TV":
                        Application.Current.MainPage = new NavigationPage(new OwnerPage2());
                        break;
                    case "TVeFILME":
                        Application.Current.MainPage = new NavigationPage(new OwnerPage3());
                        break;
                    case "TVeSERIE":
                        Application.Current.MainPage = new NavigationPage(new OwnerPage4());
                        break;
                    default:
                        Application.Current.MainPage = new NavigationPage(new OwnerPage());
                        break;
                }
            } 
        }

    }
}
