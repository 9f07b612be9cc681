using System;
using System.IO;

namespace App2.Helpers
{
    /// <summary>
    /// The app's settings.
    /// </summary>
    public static class Aplicativo
    {
        public static string Title = "TV Online";

        /// <summary>
        /// The catalogue server: versao.json and conteudo.json are read under it.
        /// </summary>
        public static string Url = "http://localhost:8099/";

        /// <summary>
        /// The local database file.
        /// </summary>
        public static string Banco = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "TvOnline.db3");
    }
}
