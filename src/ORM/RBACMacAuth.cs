/*
 * Holds one per-content authorization value for a MAC address user. No attribute ties macuserid to
 * the RBACMacUser navigation.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;


namespace evteRia.ORM
{
    [Table("RBACMacAuth")]//数据表名
    public class RBACMacAuth
    {
        public Int32 id { get; set; }

        [StringLength(200)]//长度为200
        public string macaddress { get; set; }

        [StringLength(200)]//长度为200
        public string contentcode { get; set; }

        public Int32 authvalue { get; set; }

        [StringLength(200)]//长度为200
        public string contentname { get; set; }

        public Int32 contentid { get; set; }

        public Int32 macuserid { get; set; }

        /// <summary>
        /// Virtual so Entity Framework proxies can lazy-load the owning user on first access.
        /// </summary>
        public virtual RBACMacUser RBACMacUser { get; set; }
    }
}
