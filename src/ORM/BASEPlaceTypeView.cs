/*
 * Maps rows of BASEPlaceTypeView, which carries the place type columns plus an integer reflabel.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace evteRia.ORM
{
    [Table("BASEPlaceTypeView")]
    public class BASEPlaceTypeView
    {
        /// <summary>
        /// The key is composite across id, name and reflabel; Column(Order) fixes their order as 0,
        /// 1, 2, which EF needs when several properties are marked Key.
        /// </summary>
        [Column(Order = 0), Key]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int id { get; set; }

        [StringLength(50), Key, Column(Order = 1)]
        public string name { get; set; }
        
        [StringLength(100)]
        public string remark { get; set; }

        [StringLength(50)]
        public string ip { get; set; }

        [StringLength(50)]
        public string point { get; set; }

        [Column(Order = 2), Key]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int reflabel { get; set; }
    }
}
