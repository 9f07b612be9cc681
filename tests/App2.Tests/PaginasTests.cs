/*
 * Drives the app through Tela as a user would, tapping by visible text, then inspects the pushed
 * pages' view models and the database.
 */
using App2.Helpers;
using App2.Models;
using App2.ViewModels;
using App2.Views;
using Host;
using SQLite;
using System.Linq;
using Xunit;

namespace App2.Tests
{
    /// <summary>
    /// The pages that the tabs open, tapped as a person would.
    /// </summary>
    public class PaginasTests
    {
        [Fact]
        public void CategoriaAbreSubcategoriasESubcategoriaVideos()
        {
            // Tab TV is expected to open a start page whose list shows the tv category Abertos,
            // ready to tap.
            Teste.Novo(tab: "TV");
            new App();
            var tela = new Tela();

            Assert.True(tela.Tocar("Abertos"));
            // Atualizar().Last() is the page on top after the push, and its BindingContext is the
            // view model that page built.
            var grupo = (ItemDetailGroupViewModel)Assert.IsType<ItemDetailGroupPage>(tela.Atualizar().Last()).BindingContext;
            Assert.Equal("Abertos", grupo.Title);
            Assert.Equal(new[] { "Notícias", "Variedades" }, grupo.Items.Select(s => s.Name));

            Assert.True(tela.Tocar("Notícias"));
            var videos = (ItemDetailViewModel)Assert.IsType<ItemDetailPage>(tela.Atualizar().Last()).BindingContext;
            Assert.Equal(new[] { "Jornal da Manhã" }, videos.Items.Select(v => v.Name));
        }

        [Fact]
        public void NovaCategoriaEntraEmFilmesESeriesENoBanco()
        {
            Teste.Novo(tab: "");
            new App();
            var tela = new Tela();

            // FILMES picks the tab and Add taps the item or button with that text. Text=Terror
            // types into the entry under the label Text, and Save taps again by text.
            foreach (var linha in new[] { "FILMES", "Add", "Text=Terror", "Save" })
                Assert.True(tela.Tocar(linha));

            var abas = Assert.IsType<OwnerPage>(tela.Atualizar()[1]);
            Assert.Contains("Terror", ((ItemsFilmesViewModel)abas.Children[1].BindingContext).Items.Select(c => c.Name));
            Assert.Contains("Terror", ((ItemsSeriesViewModel)abas.Children[2].BindingContext).Items.Select(c => c.Name));
            using (var db = new SQLiteConnection(Aplicativo.Banco))
                Assert.NotEmpty(db.Table<Category>().Where(c => c.Name == "Terror").ToList());
        }
    }
}
