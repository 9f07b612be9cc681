using SQLite;

namespace App2.Models
{
    /// <summary>
    /// The catalogue's version record; Tab names the tabs of the start page.
    /// </summary>
    public class RetVersao
    {
        [PrimaryKey]
        public string Id { get; set; }
        public string Tab { get; set; }
    }
}
