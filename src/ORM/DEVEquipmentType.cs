/*
 * Entity for the DEVEquipmentType table: a required name, an optional remark, and the DEVEquipment
 * rows whose typeid points at it.
 */
namespace evteRia.ORM
{
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    
    [Table("DEVEquipmentType")]
    public class DEVEquipmentType
    {
        /// <summary>
        /// An empty set lets code add equipments to a new type without a null check.
        /// </summary>
        public DEVEquipmentType()
        {
            this.DEVEquipments = new HashSet<DEVEquipment>();
        }
    
        public int id { get; set; }

        [StringLength(50)]
        [Required]
        public string name { get; set; }

        [StringLength(100)]
        public string remark { get; set; }
    
        public virtual ICollection<DEVEquipment> DEVEquipments { get; set; }
    }
}
