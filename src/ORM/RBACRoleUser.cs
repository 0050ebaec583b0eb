/*
 * Assigns a role to a user. The virtual RBACUser reference pairs with RBACUser.RBACRoleUsers for
 * navigation both ways.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;


namespace evteRia.ORM
{
    [Table("RBACRoleUser")]//数据表名
    //用户角色分配表
    public class RBACRoleUser
    {
        public Int32 id { get; set; }

        public Int32 userid { get; set; }

        public Int32 roleid { get; set; }

        public virtual RBACUser RBACUser { get; set; }
    }
}
