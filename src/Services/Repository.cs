/*
 * Opens the app's SQLite file for row type T, creating T's table, and answers through
 * already-completed tasks, so every call runs synchronously on the caller's thread. The category,
 * subcategory, video and favourite queries read their own tables whatever T is. Get and the
 * subcategory and video queries load the whole table and filter it in memory, while the category
 * query filters in SQLite. Dispose closes the connection.
 */
using App2.Helpers;
using App2.Models;
using SQLite;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace App2.Services
{
    /// <summary>
    /// The stored rows of T in the app's database; the predicates run on the rows read, as C#.
    /// </summary>
    public class Repository<T> : IDataStore<T>, IDisposable where T : new()
    {
        readonly SQLiteConnection db;

        public Repository()
        {
            db = new SQLiteConnection(Aplicativo.Banco);
            db.CreateTable<T>();
        }

        public Task<int> Count() => Task.FromResult(db.Table<T>().Count());

        public Task<T> Get(Func<T, bool> predicate) => Task.FromResult(db.Table<T>().ToList().FirstOrDefault(predicate));

        public Task<int> AddItemAsync(T item) => Task.FromResult(db.Insert(item));

        public Task<int> UpdateItemAsync(T item) => Task.FromResult(db.Update(item));

        public Task<List<Category>> GetCategoryAsync(string section) => Task.FromResult(db.Table<Category>().Where(m => m.Section == section).ToList());

        public Task<List<SubCategory>> GetSubCategoryAsync(Func<SubCategory, bool> predicate) => Task.FromResult(db.Table<SubCategory>().ToList().Where(predicate).ToList());

        public Task<List<Video>> GetVideosAsync(Func<Video, bool> predicate) => Task.FromResult(db.Table<Video>().ToList().Where(predicate).ToList());

        public Task<List<Favorito>> GetFavoritosAsync() => Task.FromResult(db.Table<Favorito>().ToList());

        public void Dispose() => db.Close();
    }
}
