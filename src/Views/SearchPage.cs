/*
 * Builds a page with one button that refreshes the app's data from the server. A click checks
 * connectivity, shows a loader, fetches and stores the current version record, and then runs the
 * main download. It switches to the initial page only when all of this succeeds, and once the
 * loader has opened it is closed on every path.
 */
using App2.Helpers;
using App2.Interfaces;
using App2.Models;
using App2.Services;
using Plugin.Connectivity;
using System;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace App2.Views
{
    public class SearchPage : ContentPage
    {
        public SearchPage()
        {
            Title = Aplicativo.Title;

            var button = new Button
            {
                Text = "Click aqui para atualizar!",
                BackgroundColor = Color.FromHex("#1976D2"),
                TextColor = Color.White,
            };

            button.Clicked += Button_Clicked;
            var stack = new StackLayout
            {
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
            };

            stack.Children.Add(button);
            Content = stack;
        }

        async void Button_Clicked(object sender, EventArgs e)
        {
            // When offline, nothing is downloaded and the loader is never opened.
            if (!CrossConnectivity.Current.IsConnected)
            {
                // With no Application or no MainPage, the null-conditional chain yields null, so
                // the await is skipped and the method still returns.
                Task alert = Application.Current?.MainPage?.DisplayAlert("Info", "A conexão com a internet aparenta estar offline", "OK");
                if (alert != null)
                    await alert;
                return;
            }

            ILoad loader = DependencyService.Get<ILoad>();
            loader.OpenLoad("Aguarde, atualizando...");

            try
            {
                var api = new RestApi();
                var versao = await api.RunVersao();
                // Reads the stored version record. If there is none, the fetched version is
                // inserted; otherwise the fetched version takes the stored Id, so the update
                // overwrites that record instead of adding a second one.
                var ver = await new Repository<RetVersao>().Get(m => m.Id != string.Empty);
                if (ver == null)
                    await new Repository<RetVersao>().AddItemAsync(versao);
                else
                {
                    versao.Id = ver.Id;
                    await new Repository<RetVersao>().UpdateItemAsync(versao);
                }

                // Content is fetched after the version is saved, and the loader is closed only after
                // both finish or one fails.
                await new RestApi().RunApi();
            }
            catch (Exception)
            {
                // A failed download is shown as an alert; the start page stays as it is.
                MessagingCenter.Send(new MessagingCenterAlert
                {
                    Title = "Error",
                    Message = "Unable to load items.",
                    Cancel = "OK"
                }, "message");
                return;
            }
            finally
            {
                // Also runs after the return in the catch block, so a failed download still closes
                // the loader.
                loader.CloseLoad();
            }
            // Reached only when no exception occurred, because the catch block returns.
            App.SetInitPage();
        }
    }
}
