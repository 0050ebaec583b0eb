/*
 * Maps table BASEInputMaterial, where each row is a material record and every descriptive field is
 * text of at most 50 characters.
 */
namespace evteRia.ORM
{
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    [Table("BASEInputMaterial")]
    public class BASEInputMaterial
    {
        /// <summary>
        /// id is the only non-string member, and no field carries Required, so any text column may
        /// be null.
        /// </summary>
        public int id { get; set; }
        [StringLength(50)]
        public string status { get; set; }
        [StringLength(50)]
        public string code { get; set; }
        [StringLength(50)]
        public string name { get; set; }
        [StringLength(50)]
        public string typename { get; set; }
        [StringLength(50)]
        public string cuttingtype { get; set; }
        [StringLength(50)]
        public string listno { get; set; }
        [StringLength(50)]
        public string classificationsociety { get; set; }
        [StringLength(50)]
        public string serialno { get; set; }
        /// <summary>
        /// The dimensions are stored as strings, so they must be parsed before they can be compared
        /// or sorted numerically.
        /// </summary>
        [StringLength(50)]
        public string thick { get; set; }
        [StringLength(50)]
        public string wide { get; set; }
        [StringLength(50)]
        public string length { get; set; }
    }
}
