/*
 * Downloads the catalogue's JSON files from Aplicativo.Url with a fresh HttpClient per request and
 * deserializes them with Json.NET. RunVersao only returns the version record, while RunApi
 * replaces the stored catalogue with the downloaded content.
 */
using App2.Helpers;
using App2.Models;
using Newtonsoft.Json;
using SQLite;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace App2.Services
{
    /// <summary>
    /// Reads the catalogue from its server (Aplicativo.Url).
    /// </summary>
    public class RestApi
    {
        class Conteudo
        {
            public List<Category> Categories { get; set; }
            public List<SubCategory> SubCategories { get; set; }
            public List<Video> Videos { get; set; }
        }

        async Task<T> Read<T>(string file)
        {
            using (var client = new HttpClient())
                return JsonConvert.DeserializeObject<T>(await client.GetStringAsync(Aplicativo.Url + file));
        }

        public Task<RetVersao> RunVersao() => Read<RetVersao>("versao.json");

        /// <summary>
        /// Replaces the stored categories, subcategories and videos with the server's, Ids kept.
        /// </summary>
        public async Task RunApi()
        {
            // The download and parse finish before the database is opened, so a failed request
            // leaves the stored catalogue untouched.
            var conteudo = await Read<Conteudo>("conteudo.json");
            using (var db = new SQLiteConnection(Aplicativo.Banco))
            {
                db.CreateTables<Category, SubCategory, Video>();
                // All deletes and inserts run in one transaction, so an insert that fails rolls
                // back the deletes too.
                db.RunInTransaction(() =>
                {
                    db.DeleteAll<Category>();
                    db.DeleteAll<SubCategory>();
                    db.DeleteAll<Video>();
                    db.InsertAll(conteudo.Categories, "OR REPLACE");
                    db.InsertAll(conteudo.SubCategories, "OR REPLACE");
                    db.InsertAll(conteudo.Videos, "OR REPLACE");
                });
            }
        }
    }
}
