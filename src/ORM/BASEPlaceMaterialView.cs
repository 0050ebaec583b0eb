/*
 * Maps rows of BASEPlaceMaterialView onto a flat read model. Each row carries place fields (code,
 * status flags, layer/col/row position, place type name and remark) alongside material fields
 * (code, name, description, type, dimensions and project numbers). The attributes give the mapped
 * name, the string length limits and how id is assigned. Nullable ints and DateTimes let empty
 * columns load as null instead of failing materialization.
 */
using tallaViaCommon;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace evteRia.ORM
{
    [Table("BASEPlaceMaterialView")]
    public class BASEPlaceMaterialView
    {

        /// <summary>
        /// The id value comes from the row itself and is not generated by the database, so EF does
        /// not expect or read back a generated value.
        /// </summary>
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int id { get; set; }
        public DateTime? createtime { get; set; }
        public DateTime? updatetime { get; set; }

        [StringLength(50)]
        public string placecode { get; set; }
        public int? status { get; set; }
        public int? islock { get; set; }
        public int? isexecute { get; set; }

        [StringLength(50)]
        public string placetypename { get; set; }

        [StringLength(100)]
        public string placetyperemark { get; set; }

        [StringLength(50)]
        public string name { get; set; }

        [StringLength(50)]
        public string materialcode { get; set; }

        [StringLength(100)]
        public string description { get; set; }

        [StringLength(100)]
        public string typeremark { get; set; }

        [StringLength(50)]
        public string typename { get; set; }
        public int? materialstatus { get; set; }
        /// <summary>
        /// Both links are nullable, so a row with no place or no material id still loads, with null
        /// here.
        /// </summary>
        public int? placeid { get; set; }
        public int? materialid { get; set; }

        [StringLength(100)]
        public string remark { get; set; }
        public int? layer { get; set; }
        public int? col { get; set; }
        public int? row { get; set; }
        public int? placetypeid { get; set; }

        [StringLength(50)]
        public string ip { get; set; }

        [StringLength(50)]
        public string point { get; set; }

        [StringLength(50)]
        public string version { get; set; }

        [StringLength(20)]
        public string classificationsociety { get; set; }

        [StringLength(50)]
        public string serialno { get; set; }

        [StringLength(50)]
        public string verticalposition { get; set; }

        /// <summary>
        /// Weight and the dimensions that follow are held as strings of up to 50 characters, not
        /// numbers, so any arithmetic or sorting by size must parse them first.
        /// </summary>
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
        public int? materialtype { get; set; }
    }
}
