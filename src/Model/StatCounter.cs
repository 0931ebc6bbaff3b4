using MCore.Model.DtoAnnotations;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace MyParts.Model
{
    /// <summary>
    /// Stores information of a counter for statistics purpose.
    /// </summary>
    public class StatCounter
    {
        /// <summary>
        /// Unique ID of the statistical counter.
        /// </summary>
        [Key]
        [FormIgnore]
        public int StatCounterID { get; set; }

        /// <summary>
        /// The name of the counter to use.
        /// </summary>
        [Required]
        [MaxLength(100)]
        [Index(IsUnique = true)]
        public string Name { get; set; }

        /// <summary>
        /// The recent value.
        /// </summary>
        [Required]
        public int Value { get; set; }
    }
}
