/*
 * Holds one menu record in RBACContent. Saving fails validation if name or url is null or empty,
 * and id is the key by naming convention.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;


namespace evteRia.ORM
{
    [Table("RBACContent")]//数据表名
    //菜单表
    public class RBACContent
    {
        public Int32 id { get; set; }

        [Required]
        [StringLength(50)]//长度为50
        public string name { get; set; }

        [StringLength(50)]//长度为50
        public string remark { get; set; }

        [Required]
        [StringLength(500)]//长度为500
        public string url { get; set; }

        /// <summary>
        /// Plain integer with no navigation property or foreign key attribute, so the model
        /// enforces no link.
        /// </summary>
        public Int32 parentid { get; set; }

        public Int32 type { get; set; }

        public Int32 contentindex { get; set; }

        [StringLength(500)]//长度为500
        public string image { get; set; }
    }
}
