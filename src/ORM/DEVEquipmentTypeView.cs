/*
 * Read model mapped to DEVEquipmentTypeView and keyed by id, name and reflabel together. Column
 * Order fixes the key order as id, name, reflabel.
 */
namespace evteRia.ORM
{
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    
    [Table("DEVEquipmentTypeView")]
    public class DEVEquipmentTypeView
    {
        [StringLength(50)]
        [Key]
        [Column(Order = 1)]
        public string name { get; set; }

        [StringLength(100)]
        public string remark { get; set; }

        /// <summary>
        /// DatabaseGeneratedOption.None means Entity Framework never expects the database to
        /// generate these key values.
        /// </summary>
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        [Column(Order = 2)]
        [Key]
        public int reflabel { get; set; }

        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        [Key]
        [Column(Order = 0)]
        public int id { get; set; }
    }
}
