/*
 * Runs a web search with the command parameter as the query and exposes the raw response text as
 * SearchResult, reporting any failure as an alert.
 */
using App2.Helpers;
using System;
using System.Net.Http;
using System.Windows.Input;
using Xamarin.Forms;

namespace App2.ViewModels
{
    public class SearchPageSampleViewModel : SearchPageBaseViewModel
    {
        private string searchResult;
        public ICommand SearchCommand { get; }
        public string SearchResult
        {
            get => searchResult; set
            {
                searchResult = value;
                // Raised on every set, even when the value is unchanged.
                OnPropertyChanged("SearchResult");
            }
        }
        public SearchPageSampleViewModel()
        {
            SearchCommand = new Command(async (obj) =>
            {
                try
                {
                    // A client is created and disposed for each search.
                    using (HttpClient client = new HttpClient())
                    {
                        // The parameter is converted to a string and percent-encoded, so "cats &
                        // dogs" is sent as "cats%20%26%20dogs". The whole response body becomes
                        // SearchResult.
                        SearchResult = await client.GetStringAsync("https://www.googleapis.com/customsearch/v1?key=YOUR_API_KEY&cx=YOUR_SEARCH_ENGINE_ID&q=" + Uri.EscapeDataString(Convert.ToString(obj)));
                    }
                }
                catch (Exception)
                {
                    // Any failure, including a non-success status that GetStringAsync raises as an
                    // exception, leaves SearchResult as it was and sends an alert.
                    MessagingCenter.Send(new MessagingCenterAlert
                    {
                        Title = "Error",
                        Message = "Unable to load items.",
                        Cancel = "OK"
                    }, "message");
                }
            });
        }
    }
}
