/*
 * Maps one line of an in/out list: a material and an optional place, with the parent header's id
 * held in inoutlistid.
 */
namespace evteRia.ORM
{
    using System;
    using System.ComponentModel.DataAnnotations.Schema;

    [Table("BASEInOutListDetail")]
    public class BASEInOutListDetail
    {
        public int id { get; set; }
        public int inoutlistid { get; set; }
        public Nullable<int> placeid { get; set; }
        public int materialid { get; set; }
        public Nullable<int> isfinish { get; set; }
    
        public virtual BASEInOutList BASEInOutList { get; set; }
    }
}
