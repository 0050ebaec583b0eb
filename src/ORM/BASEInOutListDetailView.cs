/*
 * Maps a flat row from the database object BASEInOutListDetailView that combines fields from an
 * in/out list header, one of its detail lines, a place and a material.
 */
namespace evteRia.ORM
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    
    [Table("BASEInOutListDetailView")]
    public class BASEInOutListDetailView
    {
        /// <summary>
        /// The key is composite: id, inoutlistid, materialid and isfinish together identify a row.
        /// Column orders 0 to 3 fix the order that Entity Framework needs for a multi-column key,
        /// and DatabaseGenerated None means the values are read as stored rather than generated.
        /// </summary>
        [Key]
        [Column(Order=0)]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int id { get; set; }
        [Key]
        [Column(Order=1)]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int inoutlistid { get; set; }
        public Nullable<int> placeid { get; set; }
        [Key]
        [Column(Order=2)]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int materialid { get; set; }
        [StringLength(50)]
        public string listno { get; set; }
        public Nullable<System.DateTime> createtime { get; set; }
        [StringLength(50)]
        public string typename { get; set; }
        public Nullable<int> status { get; set; }
        [StringLength(50)]
        public string remark { get; set; }
        [StringLength(50)]
        public string placecode { get; set; }
        public Nullable<int> placestatus { get; set; }
        public Nullable<int> islock { get; set; }
        public Nullable<int> isexecute { get; set; }
        [StringLength(20)]
        public string classificationsociety { get; set; }
        [StringLength(50)]
        public string materialcode { get; set; }
        [StringLength(50)]
        public string serialno { get; set; }
        [StringLength(50)]
        public string thick { get; set; }
        [StringLength(50)]
        public string wide { get; set; }
        [StringLength(50)]
        public string length { get; set; }
        public Nullable<int> islots { get; set; }
        /// <summary>
        /// Unlike in the detail table, isfinish is non-nullable here because it is part of the key.
        /// </summary>
        [Key]
        [Column(Order=3)]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int isfinish { get; set; }
    }
}
