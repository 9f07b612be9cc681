using SQLite;

namespace App2.Models
{
    public class Video
    {
        [PrimaryKey, AutoIncrement]
        public int Id { get; set; }
        public string Name { get; set; }

        /// <summary>
        /// The Name of its subcategory.
        /// </summary>
        public string TvgId { get; set; }
    }
}
