/*
 * Declares adding an item of T asynchronously, with an int result.
 */
using System.Threading.Tasks;

namespace App2.Services
{
    public interface IDataStore<T>
    {
        Task<int> AddItemAsync(T item);
    }
}
