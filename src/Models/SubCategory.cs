using SQLite;

namespace App2.Models
{
    public class SubCategory
    {
        [PrimaryKey, AutoIncrement]
        public int Id { get; set; }
        public string Name { get; set; }

        /// <summary>
        /// The Id of its category.
        /// </summary>
        public int Category { get; set; }
    }
}
