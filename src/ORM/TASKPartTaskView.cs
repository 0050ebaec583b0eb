/*
 * Maps each row of TASKPartTaskView to an EF6 class whose property names equal the lower-case
 * column names, so raw SQL results bind to it by name.
 */
namespace evteRia.ORM
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    
    /// <summary>
    /// EF builds its SQL from this name, so it must match the database object exactly.
    /// </summary>
    [Table("TASKPartTaskView")]
    public class TASKPartTaskView
    {
        /// <summary>
        /// id is the single key, and DatabaseGeneratedOption.None makes EF take its value from the
        /// object instead of expecting the database to generate one.
        /// </summary>
        [Key]
        [Column(Order=0)]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int id { get; set; }
        public int executionsequence { get; set; }
        /// <summary>
        /// StringLength is checked by EF validation on save, so a longer string fails with a
        /// validation error instead of being cut.
        /// </summary>
        [StringLength(50)]
        public string sourceplace { get; set; }
        [StringLength(50)]
        public string toplace { get; set; }
        public int status { get; set; }
        /// <summary>
        /// Non-nullable DateTime: a NULL in this column makes EF fail when it reads the row.
        /// </summary>
        public System.DateTime updatetime { get; set; }
        public System.DateTime createtime { get; set; }
        public int iscurrent { get; set; }
        public int priority { get; set; }
        public int ismovetask { get; set; }
        public int ishandled { get; set; }
        public int isreleased { get; set; }
        public int isfinished { get; set; }
        [StringLength(50)]
        public string processcardnumber { get; set; }
        [StringLength(50)]
        public string materialcode { get; set; }
        [StringLength(50)]
        public string packageno { get; set; }
        [StringLength(50)]
        public string equipname { get; set; }
        [StringLength(50)]
        public string taskno { get; set; }
        [StringLength(50)]
        public string syscode { get; set; }
        public int maintasktype { get; set; }
        public int finishtimes { get; set; }
        public int handletimes { get; set; }
        public int nextnode { get; set; }
        [StringLength(50)]
        public string placetypename { get; set; }
        public int islock { get; set; }
        public int placestatus { get; set; }
        public int isexecute { get; set; }
        public int islots { get; set; }
    }
}
