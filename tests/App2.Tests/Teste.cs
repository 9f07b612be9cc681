/*
 * Holds test setup in static state. On first use it moves the database to a fresh temporary file
 * and starts the console platform. Novo resets that database to a known catalogue before each
 * test, and Servidor serves catalogue files over HTTP.
 */
using App2.Helpers;
using App2.Models;
using Host;
using SQLite;
using System;
using System.Diagnostics;
using System.IO;
using System.Net.Http;
using System.Threading;
using Xunit;

// The app uses Xamarin.Forms' static state and one database: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace App2.Tests
{
    /// <summary>
    /// The console platform and a database of the tests' own, for every test.
    /// </summary>
    static class Teste
    {
        static Teste()
        {
            // A new Guid per run gives the tests their own file, so neither earlier runs nor the
            // app's own database are read.
            Aplicativo.Banco = Path.Combine(Path.GetTempPath(), "App2.Tests." + Guid.NewGuid() + ".db3");
            // A static constructor runs once per process, before Novo or Servidor is first used,
            // so the platform is set up once.
            Plataforma.Iniciar();
        }

        /// <summary>
        /// Empties the database and, with catalogo, stores a small catalogue and its version.
        /// </summary>
        public static void Novo(bool catalogo = true, string tab = "TV")
        {
            using (var db = new SQLiteConnection(Aplicativo.Banco))
            {
                // Creating all five tables first lets DeleteAll run on a fresh file where none
                // exist yet.
                db.CreateTables<Category, SubCategory, Video, Favorito, RetVersao>();
                db.DeleteAll<Category>();
                db.DeleteAll<SubCategory>();
                db.DeleteAll<Video>();
                db.DeleteAll<Favorito>();
                db.DeleteAll<RetVersao>();
                // With catalogo false even RetVersao stays empty, so the app finds no start-page
                // tab.
                if (!catalogo)
                    return;
                db.InsertAll(new[]
                {
                    new Category { Id = 1, Name = "Abertos", Section = "tv" },
                    new Category { Id = 2, Name = "Ação", Section = "filmes" },
                    new Category { Id = 3, Name = "Drama", Section = "series" },
                }, "OR REPLACE");
                db.InsertAll(new[]
                {
                    new SubCategory { Id = 1, Name = "Notícias", Category = 1 },
                    new SubCategory { Id = 2, Name = "Variedades", Category = 1 },
                    new SubCategory { Id = 3, Name = "Aventura", Category = 2 },
                }, "OR REPLACE");
                db.InsertAll(new[]
                {
                    new Video { Name = "Jornal da Manhã", TvgId = "Notícias" },
                    new Video { Name = "Show de Domingo", TvgId = "Variedades" },
                    new Video { Name = "O Jornal Perdido", TvgId = "Aventura" },
                });
                db.Insert(new Favorito { Name = "Show de Domingo" });
                // The one version record carries the tab argument, TV by default.
                db.Insert(new RetVersao { Id = "1", Tab = tab });
            }
        }

        /// <summary>
        /// Starts the catalogue server's stand-in at Aplicativo.Url, serving stubs/catalogo.
        /// </summary>
        public static Process Servidor()
        {
            var pasta = AppContext.BaseDirectory;
            // Walks up from the test binaries' folder until one of its ancestors holds
            // stubs/catalogo.
            while (!Directory.Exists(Path.Combine(pasta, "stubs", "catalogo")))
                pasta = Path.GetDirectoryName(pasta);
            var uri = new Uri(Aplicativo.Url);
            // Python's built-in http.server serves that folder on the port of Aplicativo.Url,
            // bound to 127.0.0.1.
            var servidor = Process.Start("python3", $"-m http.server --bind 127.0.0.1 --directory {Path.Combine(pasta, "stubs", "catalogo")} {uri.Port}");
            using (var client = new HttpClient())
            {
                // Polls versao.json up to 50 times, 200 ms apart (about 10 seconds), until the
                // server answers; the process is returned either way.
                for (var vez = 0; vez < 50; vez++)
                {
                    try
                    {
                        client.GetStringAsync(uri + "versao.json").Wait();
                        break;
                    }
                    catch (AggregateException)
                    {
                        Thread.Sleep(200);
                    }
                }
            }
            return servidor;
        }
    }
}
