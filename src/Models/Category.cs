using SQLite;

namespace App2.Models
{
    public class Category
    {
        [PrimaryKey, AutoIncrement]
        public int Id { get; set; }
        public string Name { get; set; }
        public string Image { get; set; }
        public string Description { get; set; }

        /// <summary>
        /// The section the category is listed in: "tv", "filmes" or "series".
        /// </summary>
        public string Section { get; set; }
    }
}
