/*
 * Maps the BASEPlaceType table: each place type has a required name of up to 50 characters plus
 * optional remark, ip and point strings.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace evteRia.ORM
{
    [Table("BASEPlaceType")]
    public class BASEPlaceType
    {
        public int id { get; set; }

        /// <summary>
        /// Required makes validation reject a null or empty name before saving.
        /// </summary>
        [StringLength(50), Required]
        public string name { get; set; }

        [StringLength(100)]
        public string remark { get; set; }

        [StringLength(50)]
        public string ip { get; set; }

        [StringLength(50)]
        public string point { get; set; }
    }
}
