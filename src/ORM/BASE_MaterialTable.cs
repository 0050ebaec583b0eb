/*
 * Maps the material master table and a second set of material rows that add type details.
 * BASEMaterial is the editable entity. Its name and code are required, most other fields are free
 * text capped at 50 or 100 characters, and it holds a collection of BASEMaterialVoidLabel rows
 * that point back at it. BASEMaterialView repeats the material columns and adds typename,
 * typeremark and materialtype. Its key is declared across five columns.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;


namespace evteRia.ORM
{
    #region<<物料主档>>

    /// <summary>
    /// BASE_Material
    /// </summary>
    [Table("BASEMaterial")]
    public class BASEMaterial
    {
        /// <summary>
        /// Starts the label collection empty, so code can add BASEMaterialVoidLabel items to a new
        /// material without a null check.
        /// </summary>
        public BASEMaterial()
        {
            this.BASEMaterialVoidLabels = new HashSet<BASEMaterialVoidLabel>();
        }

        public int id { get; set; }

        /// <summary>
        /// Required rejects null and, by default, empty strings on validation, and StringLength(50)
        /// caps the length. Name and code both follow this rule, while every other string field
        /// here may be null.
        /// </summary>
        [Required()]
        [StringLength(50)]
        public string name { get; set; }

        [Required()]
        [StringLength(50)]
        public string code { get; set; }

        [StringLength(50)]
        public string version { get; set; }

        public int status { get; set; }

        public int typeid { get; set; }

        [StringLength(50)]
        public string guaranteeperiod { get; set; }

        [StringLength(50)]
        public string unit { get; set; }

        [StringLength(100)]
        public string remark { get; set; }

        [StringLength(100)]
        public string description { get; set; }

        /// <summary>
        /// Cost is the only numeric measure. Weight and the dimension fields below are strings, so
        /// this class enforces no numeric range or unit on them.
        /// </summary>
        public decimal cost { get; set; }

        [StringLength(20)]
        public string classificationsociety { get; set; }

        [StringLength(50)]
        public string serialno { get; set; }

        [StringLength(50)]
        public string verticalposition { get; set; }

        [StringLength(50)]
        public string weight { get; set; }

        [StringLength(50)]
        public string issueprojectno { get; set; }

        [StringLength(50)]
        public string procurementprojectno { get; set; }

        [StringLength(50)]
        public string cuttingtype { get; set; }

        [StringLength(50)]
        public string pageno { get; set; }

        [StringLength(50)]
        public string thick { get; set; }

        [StringLength(50)]
        public string wide { get; set; }

        [StringLength(50)]
        public string length { get; set; }

        [StringLength(50)]
        public string markingpen { get; set; }

        [StringLength(50)]
        public string laneseparation { get; set; }

        /// <summary>
        /// Inverse side of BASEMaterialVoidLabel.BASEMaterial, declared virtual so the ORM may load
        /// it lazily.
        /// </summary>
        public virtual ICollection<BASEMaterialVoidLabel> BASEMaterialVoidLabels { get; set; }
    }

    [Table("BASEMaterialView")]
    public class BASEMaterialView
    {
        /// <summary>
        /// id, name, code, status and cost together form the key in Column order 0 to 4, so two
        /// rows count as the same entity only when all five match. DatabaseGenerated None keeps id
        /// from being treated as a store-generated value.
        /// </summary>
        [Key]
        [Column(Order = 0)]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int id { get; set; }

        [Key]
        [Column(Order = 1)]
        [StringLength(50)]
        public string name { get; set; }

        [Key]
        [Column(Order = 2)]
        [StringLength(50)]
        public string code { get; set; }

        [StringLength(50)]
        public string version { get; set; }

        [Key]
        [Column(Order = 3)]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int status { get; set; }

        [StringLength(50)]
        public string guaranteeperiod { get; set; }

        [StringLength(50)]
        public string unit { get; set; }

        [StringLength(100)]
        public string remark { get; set; }

        [StringLength(100)]
        public string description { get; set; }

        [Key]
        [Column(Order = 4)]
        public decimal cost { get; set; }

        [StringLength(20)]
        public string classificationsociety { get; set; }

        [StringLength(50)]
        public string serialno { get; set; }

        [StringLength(50)]
        public string verticalposition { get; set; }

        [StringLength(50)]
        public string weight { get; set; }

        [StringLength(50)]
        public string issueprojectno { get; set; }

        [StringLength(50)]
        public string procurementprojectno { get; set; }

        [StringLength(50)]
        public string cuttingtype { get; set; }

        [StringLength(50)]
        public string pageno { get; set; }

        [StringLength(50)]
        public string thick { get; set; }

        [StringLength(50)]
        public string wide { get; set; }

        [StringLength(50)]
        public string markingpen { get; set; }

        [StringLength(50)]
        public string laneseparation { get; set; }

        [StringLength(50)]
        public string length { get; set; }

        /// <summary>
        /// typeremark, typename and materialtype exist only on this class, and materialtype is
        /// nullable, so a row may carry no type value.
        /// </summary>
        [StringLength(100)]
        public string typeremark { get; set; }

        [StringLength(50)]
        public string typename { get; set; }

        public int? materialtype { get; set; }
    }
    #endregion
}
