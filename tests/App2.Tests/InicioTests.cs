/*
 * Checks that the start page follows the stored version record's Tab and that the refresh button
 * downloads the catalogue into the database. Inicial reads the page on top of the main
 * NavigationPage.
 */
using App2.Helpers;
using App2.Models;
using App2.Views;
using Host;
using SQLite;
using System;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xunit;

namespace App2.Tests
{
    /// <summary>
    /// The start page, and the refresh of the catalogue from its server.
    /// </summary>
    public class InicioTests
    {
        static Page Inicial() => ((NavigationPage)Application.Current.MainPage).CurrentPage;

        [Fact]
        public void PaginaInicialVemDoQueEstaGuardado()
        {
            Teste.Novo(catalogo: false);
            new App();
            Assert.IsType<SearchPage>(Inicial());

            // SetInitPage is expected to choose the page from the stored Tab: TV gives OwnerPage2,
            // TVeFILME gives OwnerPage3, TVeSERIE gives OwnerPage4 and an empty Tab gives
            // OwnerPage.
            foreach (var (tab, pagina) in new[] { ("TV", typeof(OwnerPage2)), ("TVeFILME", typeof(OwnerPage3)), ("TVeSERIE", typeof(OwnerPage4)), ("", typeof(OwnerPage)) })
            {
                Teste.Novo(tab: tab);
                App.SetInitPage();
                Assert.IsType(pagina, Inicial());
            }
        }

        [Fact]
        public void BotaoAtualizaOCatalogoDoServidor()
        {
            Teste.Novo(catalogo: false);
            new App();
            var tela = new Tela();
            // With no server the refresh fails: the loader closes and the search page stays.
            Application.Current.MainPage = new NavigationPage(new SearchPage());
            Assert.True(tela.Tocar("Click aqui para atualizar!"));
            // Esperar has no time limit, so it runs on another task, and the test fails if the
            // screen has not settled within 30 seconds.
            Assert.True(Task.Run(tela.Esperar).Wait(TimeSpan.FromSeconds(30)));
            Assert.IsType<SearchPage>(Inicial());

            var servidor = Teste.Servidor();
            try
            {
                // Refreshing twice checks that a second download replaces rather than adds; Single
                // below fails if two version records were stored.
                for (var vez = 0; vez < 2; vez++)
                {
                    Application.Current.MainPage = new NavigationPage(new SearchPage());
                    Assert.True(tela.Tocar("Click aqui para atualizar!"));
                    tela.Esperar();
                }
            }
            finally
            {
                servidor.Kill();
            }

            using (var db = new SQLiteConnection(Aplicativo.Banco))
            {
                Assert.Equal("TVeFILME", db.Table<RetVersao>().Single().Tab);
                Assert.Equal(6, db.Table<Category>().Count());
                Assert.Equal(2, db.Find<SubCategory>(3).Category);
                Assert.Equal(8, db.Table<Video>().Count());
            }
            Assert.IsType<OwnerPage3>(Inicial());
        }
    }
}
