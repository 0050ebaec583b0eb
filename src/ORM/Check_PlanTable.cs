/*
 * Entity Framework maps these classes to database objects. Each CheckPlan row owns a collection of
 * CheckPlanMaterialPlace rows, and each of those points back through its CheckPlan navigation.
 * CheckPlanView flattens plan, place and material columns into one row. The StringLength limits
 * apply both to validation and to the column sizes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;
namespace evteRia.ORM
{
    [Table("CheckPlan")]
    public class CheckPlan
    {
        /// <summary>
        /// Creating the set here lets a new plan take place rows through Add without a null check.
        /// Entities loaded by EF may get a proxy collection instead.
        /// </summary>
        public CheckPlan()
        {
            CheckPlanMaterialPlaces = new HashSet<CheckPlanMaterialPlace>();
        }

        public int id { get; set; }

        /// <summary>
        /// Required rejects null and, by default, empty strings during validation. Together with
        /// StringLength, the column is non-null and 50 characters wide.
        /// </summary>
        [Required]
        [StringLength(50)]
        public string planno { get; set; }

        /// <summary>
        /// Not nullable, so both times must be set before saving. The view exposes the same columns
        /// as nullable.
        /// </summary>
        public DateTime begintime { get; set; }

        public DateTime endtime { get; set; }

        public DateTime? updatetime { get; set; }

        [StringLength(50)]
        public string typename { get; set; }

        public int? status { get; set; }

        [StringLength(50)]
        public string remark { get; set; }

        /// <summary>
        /// Being virtual lets EF lazy-loading proxies fill this collection on first access.
        /// </summary>
        public virtual ICollection<CheckPlanMaterialPlace> CheckPlanMaterialPlaces { get; set; }
    }

    [Table("CheckPlanMaterialPlace")]
    public class CheckPlanMaterialPlace
    {
        public int id { get; set; }

        public int planid { get; set; }

        public int placeid { get; set; }

        public int materialid { get; set; }

        public int? quantity { get; set; }

        public int? checkplaceid { get; set; }

        public int? checkmaterialid { get; set; }
        /// <summary>
        /// Also virtual, so the owning plan can be lazy-loaded.
        /// </summary>
        public virtual CheckPlan CheckPlan { get; set; }
    }

    /// <summary>
    /// No single column identifies a row, so four columns form a composite key. The Column orders
    /// fix the key order, so Find takes its values as id, placeid, materialid, planid.
    /// </summary>
    [Table("CheckPlanView")]
    public class CheckPlanView
    {
        /// <summary>
        /// DatabaseGeneratedOption.None tells EF that the database does not generate these key
        /// values.
        /// </summary>
        [Column(Order = 0)]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        [Key]
        public int id { get; set; }

        [Column(Order = 1)]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        [Key]
        public int placeid { get; set; }

        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        [Column(Order = 2)]
        public int materialid { get; set; }

        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        [Key]
        [Column(Order = 3)]
        public int planid { get; set; }

        public int? quantity { get; set; }

        [StringLength(50)]
        public string planno { get; set; }

        public DateTime? begintime { get; set; }

        public DateTime? endtime { get; set; }

        public DateTime? updatetime { get; set; }

        public int? planstatus { get; set; }

        [StringLength(50)]
        public string remark { get; set; }

        public int? placestatus { get; set; }

        [StringLength(50)]
        public string typename { get; set; }

        [StringLength(50)]
        public string placecode { get; set; }

        [StringLength(50)]
        public string materialcode { get; set; }

        public int? checkplaceid { get; set; }

        public int? checkmaterialid { get; set; }

        [StringLength(50)]
        public string checkmaterialcode { get; set; }

        [StringLength(50)]
        public string checkplacecode { get; set; }

        [StringLength(20)]
        public string classificationsociety { get; set; }

        [StringLength(50)]
        public string serialno { get; set; }

        [StringLength(50)]
        public string thick { get; set; }

        [StringLength(50)]
        public string wide { get; set; }

        [StringLength(50)]
        public string length { get; set; }
    }
}
