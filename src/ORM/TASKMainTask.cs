/*
 * Defines one main task in TASKMainTask. Syscode (at most 20 characters) and taskno (at most 50)
 * are required. Type, status, WIP status and priority are stored as plain integers whose meanings
 * the model does not check.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;


namespace evteRia.ORM
{
    [Table("TASKMainTask")]//数据表名
    //主任务表
    public class TASKMainTask
    {
        public Int32 id { get; set; }

        [Required]
        [StringLength(20)]//长度为20
        public string syscode { get; set; }

        [Required]
        [StringLength(50)]//长度为50
        public string taskno { get; set; }

        /// <summary>
        /// Non-nullable DateTime, so an unset time is saved as DateTime.MinValue.
        /// </summary>
        public DateTime sendtime { get; set; }

        [StringLength(50)]//长度为50
        public string sourceplace { get; set; }

        [StringLength(50)]//长度为50
        public string toplace { get; set; }

        [StringLength(100)]//长度为100
        public string processcardnumber { get; set; }

        [StringLength(100)]//长度为100
        public string materialcode { get; set; }

        public Int32 quantity { get; set; }

        //任务类型  0:入库;1:出库
        public Int32 tasktype { get; set; }

        //任务状态  0：可执行；1：执行中；2：执行完成；3：执行异常:4:手工完成；5:手工取消；6:终端任务完成;7:WMS任务拆解完成;8:任务拆解异常
        public Int32 status { get; set; }

        /// <summary>
        /// Also non-nullable, so a task not yet decomposed still stores a time, DateTime.MinValue
        /// unless set.
        /// </summary>
        public DateTime decompositiontime { get; set; }

        public Int32 wipstatus { get; set; }

        /// <summary>
        /// An integer count kept separately from decompositiontime, with no bound set by the model.
        /// </summary>
        public Int32 decompositiontimes { get; set; }

        [StringLength(100)]//长度为100
        public string packageno { get; set; }

        public Int32 islots { get; set; }

        //优先级
        public Int32 priority { get; set; }
    }
}
