/*
 * Maps material types to BASEMaterialType, whose name is required. It also maps
 * BASEMaterialTypeView, whose key spans id, name, type and reflabel.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;


namespace evteRia.ORM
{
    #region<<物料类型>>
    /// <summary>
    /// BASE_MaterialType
    /// </summary>
    [Table("BASEMaterialType")]
    public class BASEMaterialType
    {
        /// <summary>
        /// No Key attribute is present, so id serves as the key by naming convention.
        /// </summary>
        public int id { get; set; }

        [Required()]
        [StringLength(50)]
        public string name { get; set; }

        [StringLength(100)]
        public string remark { get; set; }

        public int type { get; set; }
    }

    [Table("BASEMaterialTypeView")]
    public class BASEMaterialTypeView
    {
        [Key]
        [Column(Order = 0)]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int id { get; set; }

        [Key]
        [Column(Order = 1)]
        [StringLength(50)]
        public string name { get; set; }

        [StringLength(100)]
        public string remark { get; set; }

        [Key]
        [Column(Order = 2)]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int type { get; set; }

        /// <summary>
        /// reflabel appears only on the view and is part of its four-column key, so one type id
        /// paired with different reflabel values gives distinct entities.
        /// </summary>
        [Key]
        [Column(Order = 3)]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int reflabel { get; set; }
    }
    #endregion
}
