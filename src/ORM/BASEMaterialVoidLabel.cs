/*
 * Maps one row of BASEMaterialVoidLabel, which ties a material (materialid) to a voidlabel value
 * with a quantity, a type, an order id and a remark of up to 50 characters.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;


namespace evteRia.ORM
{
    #region<<物料帖签关系>>

    /// <summary>
    /// BASE_MaterialVoidLabel
    /// </summary>
    [Table("BASEMaterialVoidLabel")]
    public class BASEMaterialVoidLabel
    {
        public int id { get; set; }

        public int materialid { get; set; }

        public int voidlabel { get; set; }

        public int quantity { get; set; }

        public int type { get; set; }

        [StringLength(50)]
        public string remark { get; set; }

        public int orderid { get; set; }

        /// <summary>
        /// Navigation back to the owning material, declared virtual so the ORM can load it lazily.
        /// </summary>
        public virtual BASEMaterial BASEMaterial { get; set; }
    }
    #endregion

}
