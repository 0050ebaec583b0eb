/*
 * Defines a role in RBACRole. Validation on save rejects a null or empty rolename or createperson.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace evteRia.ORM
{
    //角色表
    [Table("RBACRole")]//数据表名
    public class RBACRole
    {
        public Int32 id { get; set; }

        [Required]//记录非空
        [StringLength(50)]//长度为50
        public string rolename { get; set; }

        [StringLength(200)]//长度为200
        public string remark { get; set; }

        /// <summary>
        /// Non-nullable, so a role saved without setting it stores DateTime.MinValue.
        /// </summary>
        public DateTime createtime { get; set; }

        [Required]//记录非空
        [StringLength(50)]//长度为50
        public string createperson { get; set; }
    }
}
