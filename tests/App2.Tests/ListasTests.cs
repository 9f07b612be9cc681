/*
 * Checks what each view model's LoadItemsCommand leaves in Items, given the small catalogue that
 * Teste.Novo stores, and that a failed load ends in the app's alert instead of an exception.
 */
using App2.Models;
using App2.ViewModels;
using Host;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xunit;

namespace App2.Tests
{
    /// <summary>
    /// The lists that the view models load from the stored catalogue.
    /// </summary>
    public class ListasTests
    {
        [Fact]
        public void CadaAbaListaAsCategoriasDaSuaSecao()
        {
            Teste.Novo();
            var tv = new ItemsTvViewModel();
            var filmes = new ItemsFilmesViewModel();
            var series = new ItemsSeriesViewModel();

            // The asserts follow Execute at once, so these tests rely on the load finishing before
            // Execute returns.
            tv.LoadItemsCommand.Execute(null);
            filmes.LoadItemsCommand.Execute(null);
            series.LoadItemsCommand.Execute(null);

            // Teste.Novo stores one category per section: Abertos in tv, Ação in filmes and Drama
            // in series.
            Assert.Equal(new[] { "Abertos" }, tv.Items.Select(c => c.Name));
            Assert.Equal(new[] { "Ação" }, filmes.Items.Select(c => c.Name));
            Assert.Equal(new[] { "Drama" }, series.Items.Select(c => c.Name));
        }

        [Fact]
        public void CategoriaListaSuasSubcategorias()
        {
            Teste.Novo();
            var grupo = new ItemDetailGroupViewModel(new Category { Id = 1, Name = "Abertos" });

            grupo.LoadItemsCommand.Execute(null);

            // Category 1 owns subcategories Notícias and Variedades; Aventura belongs to category
            // 2 and must be left out.
            Assert.Equal(new[] { "Notícias", "Variedades" }, grupo.Items.Select(s => s.Name));
        }

        [Fact]
        public void SubcategoriaListaSeusVideosPeloNome()
        {
            Teste.Novo();
            // Videos are matched by subcategory name, not by Id: Id 3 is Aventura in the database,
            // yet the name Notícias gives Notícias' video.
            var videos = new ItemDetailViewModel(new SubCategory { Id = 3, Name = "Notícias" });

            videos.LoadItemsCommand.Execute(null);

            Assert.Equal(new[] { "Jornal da Manhã" }, videos.Items.Select(v => v.Name));
        }

        [Fact]
        public void BuscaPorParteDoNomeDistingueMaiusculas()
        {
            Teste.Novo();
            var busca = new ItemSearchViewModel { Filter = "Jornal" };

            busca.LoadItemsCommand.Execute(null);
            // Filter matches any part of the name, case included: Jornal is found inside O Jornal
            // Perdido, while jornal finds nothing.
            Assert.Equal(new[] { "Jornal da Manhã", "O Jornal Perdido" }, busca.Items.Select(v => v.Name));

            busca.Filter = "jornal";
            busca.LoadItemsCommand.Execute(null);
            Assert.Empty(busca.Items);
        }

        [Fact]
        public void FavoritosListaOsGuardados()
        {
            Teste.Novo();
            var favoritos = new ItemsFavoritosViewModel();

            favoritos.LoadItemsCommand.Execute(null);

            Assert.Equal(new[] { "Show de Domingo" }, favoritos.Items.Select(f => f.Name));
        }

        [Fact]
        public void FalhaNaCargaViraAlertaDoApp()
        {
            Teste.Novo();
            new App();
            new Tela().Atualizar();
            AlertArguments alerta = null;
            MessagingCenter.Subscribe<Page, AlertArguments>(this, Page.AlertSignalName, (pagina, a) => alerta = a);
            // Filter is left unset here, and the test expects that load to fail.
            var busca = new ItemSearchViewModel();

            busca.LoadItemsCommand.Execute(null);
            // MessagingCenter is static, so unsubscribing keeps this handler from catching alerts
            // in later tests.
            MessagingCenter.Unsubscribe<Page, AlertArguments>(this, Page.AlertSignalName);

            Assert.Equal(("Error", "Unable to load items.", "OK"), (alerta?.Title, alerta?.Message, alerta?.Cancel));
            Assert.Empty(busca.Items);
            Assert.False(busca.IsBusy);
        }
    }
}
