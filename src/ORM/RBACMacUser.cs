/*
 * Defines a MAC address user in RBACMacUser whose macaddress is required, with a collection of
 * RBACMacAuth rows.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;


namespace evteRia.ORM
{
    [Table("RBACMacUser")]//数据表名
    public class RBACMacUser
    {
        public RBACMacUser()
        {
            // The empty set lets code add authorizations to a new user without a null check.
            this.RBACMacAuths = new HashSet<RBACMacAuth>();
        }

        public Int32 id { get; set; }

        [Required]
        [StringLength(200)]//长度为200
        public string macaddress { get; set; }

        [StringLength(200)]//长度为200
        public string remark { get; set; }

        public virtual ICollection<RBACMacAuth> RBACMacAuths { get; set; }
    }
}
