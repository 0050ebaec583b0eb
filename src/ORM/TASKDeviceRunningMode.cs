/*
 * Records a device's running mode in TASKDeviceRunningMode.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;


namespace evteRia.ORM
{
    [Table("TASKDeviceRunningMode")]//数据表名
    public class TASKDeviceRunningMode
    {
        public Int32 id { get; set; }

        public Int32 mode { get; set; }

        /// <summary>
        /// Nullable, so a row may carry no equipment id, while updatetime must always hold a value.
        /// </summary>
        public Nullable<Int32> equipmentid { get; set; }

        [StringLength(255)]//长度为255
        public string equipmentname { get; set; }

        public DateTime updatetime { get; set; }
    }
}
