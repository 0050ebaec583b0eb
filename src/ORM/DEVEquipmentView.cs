/*
 * Maps one row of DEVEquipmentView for Entity Framework, joining an equipment's connection
 * settings with its type name and type remark. Four properties together form the key, and every
 * string is capped at 50 characters except typeremark at 100.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;

namespace evteRia.ORM
{
    [Table("DEVEquipmentView")]//数据表名
    //设备表
    public class DEVEquipmentView
    {
        /// <summary>
        /// DatabaseGenerated None means the caller supplies key values. A Find call takes them in
        /// Column Order 0 to 3: id, equipid, typeid, status.
        /// </summary>
        [Key] //主键
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        [Column(Order = 0)]
        public Int32 id { get; set; }

        [Key] //主键
        [StringLength(50)]//长度为50
        [Column(Order = 1)]
        public string equipid { get; set; }

        [StringLength(50)]//长度为50
        public string equipname { get; set; }

        [StringLength(50)]//长度为50
        public string serverip { get; set; }

        [StringLength(50)]//长度为50
        public string serverport { get; set; }

        [StringLength(50)]//长度为50
        public string localip { get; set; }

        [StringLength(50)]//长度为50
        public string localport { get; set; }

        [Key] //主键
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        [Column(Order = 2)]
        public Int32 typeid { get; set; }

        [StringLength(50)]//长度为50
        public string area { get; set; }

        /// <summary>
        /// Status is part of the key, so Entity Framework rejects changing it on a tracked entity.
        /// </summary>
        [Key] //主键
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        [Column(Order = 3)]
        public Int32 status { get; set; }

        [StringLength(50)]//长度为50
        public string displayname { get; set; }

        [StringLength(50)]//长度为50
        public string typename { get; set; }

        [StringLength(100)]//长度为100
        public string typeremark { get; set; }
    }
}
