/*
 * A stored favourite: an auto-numbered row holding only a name.
 */
using SQLite;

namespace App2.Models
{
    public class Favorito
    {
        [PrimaryKey, AutoIncrement]
        public int Id { get; set; }
        public string Name { get; set; }
    }
}
