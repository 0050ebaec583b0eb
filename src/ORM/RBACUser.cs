/*
 * Defines a user account in RBACUser. Username, password, name and workno are required strings of
 * at most 50 characters, and saving rejects them if null or empty. The user's role links are
 * reached through RBACRoleUsers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace evteRia.ORM
{
    [Table("RBACUser")]//数据表名
    //用户表
    public class RBACUser
    {
        public RBACUser()
        {
            // Starting with an empty set means role links can be added to a new user before it is
            // saved.
            this.RBACRoleUsers = new HashSet<RBACRoleUser>();
        }

        public Int32 id { get; set; }

        [Required]
        [StringLength(50)]//长度为50
        public string username { get; set; }

        [Required]
        [StringLength(50)]//长度为50
        public string password { get; set; }

        [Required]
        [StringLength(50)]//长度为50
        public string name { get; set; }

        [Required]
        [StringLength(50)]//长度为50
        public string workno { get; set; }

        [StringLength(50)]//长度为50
        public string position { get; set; }

        [StringLength(200)]//长度为200
        public string photo { get; set; }

        [StringLength(50)]//长度为50
        public string tel { get; set; }

        /// <summary>
        /// Status and label are plain integers with no range or required check in the model.
        /// </summary>
        public Int32 status { get; set; }

        public Int32 label { get; set; }

        public virtual ICollection<RBACRoleUser> RBACRoleUsers { get; set; }
    }
}
