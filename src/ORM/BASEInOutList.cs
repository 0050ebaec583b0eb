/*
 * Entity Framework entity for an in/out list header stored in table BASEInOutList, which owns a
 * collection of BASEInOutListDetail lines reached through a virtual navigation property.
 */
namespace evteRia.ORM
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    
    [Table("BASEInOutList")]
    public class BASEInOutList
    {
        /// <summary>
        /// Every new instance starts with an empty set, so callers can add details without checking
        /// for null first.
        /// </summary>
        public BASEInOutList()
        {
            this.BASEInOutListDetails = new HashSet<BASEInOutListDetail>();
        }
    
        public int id { get; set; }
        [Required]
        [StringLength(50)]
        public string listno { get; set; }
        public Nullable<System.DateTime> createtime { get; set; }
        [StringLength(50)]
        [Required]
        public string typename { get; set; }
        public int status { get; set; }
        [StringLength(50)]
        public string remark { get; set; }
        public int islots { get; set; }
    
        public virtual ICollection<BASEInOutListDetail> BASEInOutListDetails { get; set; }
    }
}
