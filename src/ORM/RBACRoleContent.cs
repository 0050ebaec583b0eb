/*
 * Pairs a role id with a content id and an integer value, using plain ids with no navigation
 * properties.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace evteRia.ORM
{
    [Table("RBACRoleContent")]//数据表名
    //角色菜单分配表
    public class RBACRoleContent
    {
        public Int32 id { get; set; }

        public Int32 roleid { get; set; }

        public Int32 contentid { get; set; }

        public Int32 value { get; set; }
    }
}
