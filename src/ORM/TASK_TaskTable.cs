using System;
using System.Data.Entity;
using evteRia.ORM;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;

namespace evteRia.ORM
{
    /// <summary>
    /// Every key column of this mapping carries Column(Order), because Entity Framework needs an
    /// order for each part of a key declared through attributes. That order is also the argument
    /// order for Find: id, syscode, taskno, sendtime, quantity, tasktype, status,
    /// decompositiontime, wipstatus, decompositiontimes, priority, islots. Two rows that match in
    /// all twelve of these values resolve to the same tracked entity. Entity Framework does not
    /// allow key properties to be changed on a tracked entity. So status, wipstatus,
    /// decompositiontimes and priority cannot be updated through this class. Neither can the other
    /// key fields.
    /// </summary>
    [Table("TASKMainTaskView")]
    public class TASKMainTaskView
    {
        /// <summary>
        /// DatabaseGenerated None on the int key parts means inserts send the value held in the
        /// object, and nothing is read back from the database. A row left at the default therefore
        /// stores 0.
        /// </summary>
        [Key]
        [Column(Order = 0)]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int id { get; set; }
        /// <summary>
        /// 本系统编码
        /// </summary>
        [StringLength(20)]
        [Column(Order = 1)]
        [Key]
        public string syscode { get; set; }
        /// <summary>
        /// 任务编号
        /// </summary>
        [StringLength(50)]
        [Column(Order = 2)]
        [Key]
        public string taskno { get; set; }
        /// <summary>
        /// 推送时间
        /// </summary>
        [Column(Order = 3)]
        [Key]
        public DateTime sendtime { get; set; }
        /// <summary>
        /// 起点
        /// </summary>
        [StringLength(50)]
        public string sourceplace { get; set; }
        /// <summary>
        /// 终点
        /// </summary>
        [StringLength(50)]
        public string toplace { get; set; }
        /// <summary>
        /// 产品可追溯编码
        /// </summary>
        [StringLength(100)]
        public string processcardnumber { get; set; }
        /// <summary>
        /// 物料编码
        /// </summary>
        [StringLength(100)]
        public string materialcode { get; set; }
        /// <summary>
        /// 数量
        /// </summary>
        [Column(Order = 4)]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        [Key]
        public int quantity { get; set; }
        /// <summary>
        /// 任务类型
        /// 任务类型、备料、配送、回库、切换、空跑、管理任务等
        /// </summary>
        [Key]
        [Column(Order = 5)]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int tasktype { get; set; }
        /// <summary>
        /// 保留字段
        /// </summary>
        [Key]
        [Column(Order = 6)]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int status { get; set; }
        /// <summary>
        /// 分解时间
        /// </summary>
        [Column(Order = 7)]
        [Key]
        public DateTime decompositiontime { get; set; }
        /// <summary>
        /// 分解状态
        /// 分解状态 0： 未分解，1：分解成功，2分解失败，3分解中，4终止
        /// </summary>
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        [Column(Order = 8)]
        [Key]
        public int wipstatus { get; set; }
        /// <summary>
        /// 分解次数
        /// </summary>
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        [Column(Order = 9)]
        public int decompositiontimes { get; set; }
        /// <summary>
        /// 包装箱条码
        /// </summary>
        [StringLength(100)]
        public string packageno { get; set; }
        /// <summary>
        /// 优先级
        /// </summary>
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        [Column(Order = 10)]
        public int priority { get; set; }
        /// <summary>
        /// 物料名称，比如量具名称（新增）
        /// </summary>
        [StringLength(50)]
        public string materialname { get; set; }
        /// <summary>
        /// 物料类型名称，比如计量类型（新增）
        /// </summary>
        [StringLength(50)]
        public string materialtypename { get; set; }
        /// <summary>
        /// 终点类型名称，比如单元格类别（新增）
        /// </summary>
        [StringLength(50)]
        public string toplacetypename { get; set; }
        /// <summary>
        /// 起点类型名称，比如单元格类别（新增）
        /// </summary>
        [StringLength(50)]
        public string sourceplacetypename { get; set; }
        /// <summary>
        /// 级联
        /// </summary>
        [Column(Order = 11)]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        [Key]
        public int islots { get; set; }
    }
    /// <summary>
    /// With no Key attribute, the id property becomes the key by naming convention. As a single int
    /// key it is treated as database-generated, so the value set before an insert is not used, and
    /// the generated id is read back after SaveChanges. Validation on SaveChanges rejects a null
    /// syscode and any string longer than its StringLength, for example a syscode of 21 characters.
    /// Only status can hold null. Every other int and DateTime column must have a value in the
    /// source row to be read into this class.
    /// </summary>
    [Table("TASKPartTask")]
    public class TASKPartTask
    {
        /// <summary>
        /// 编号
        /// </summary>
        public int id { get; set; }
        /// <summary>
        /// 类型
        /// </summary>
        public int type { get; set; }
        /// <summary>
        /// 主任务编号
        /// </summary>
        public int maintaskid { get; set; }
        /// <summary>
        /// 执行序号
        /// </summary>
        public int executionsequence { get; set; }
        /// <summary>
        /// 起点
        /// </summary>
        [StringLength(50)]
        public string sourceplace { get; set; }
        /// <summary>
        /// 终点
        /// </summary>
        [StringLength(50)]
        public string toplace { get; set; }
        /// <summary>
        /// 起点对应X
        /// </summary>
        public int sourceposx { get; set; }
        /// <summary>
        /// 起点对应Y
        /// </summary>
        public int sourceposy { get; set; }
        /// <summary>
        /// 起点对应Z
        /// </summary>
        public int sourceposz { get; set; }
        /// <summary>
        /// 状态
        /// </summary>
        public int? status { get; set; }
        /// <summary>
        /// 更新时间
        /// </summary>
        public DateTime updatetime { get; set; }
        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime createtime { get; set; }
        /// <summary>
        /// 设备编号
        /// </summary>
        public int equipid { get; set; }
        /// <summary>
        /// 设备终点
        /// </summary>
        [StringLength(50)]
        public string equipnode { get; set; }
        /// <summary>
        /// 是否下发
        /// </summary>
        public int iscurrent { get; set; }
        /// <summary>
        /// 是否可响应
        /// </summary>
        public int voidlabel { get; set; }
        /// <summary>
        /// 优先级
        /// </summary>
        public int priority { get; set; }
        /// <summary>
        /// 是否移位
        /// </summary>
        public int ismovetask { get; set; }
        /// <summary>
        /// 是否已处理
        /// </summary>
        public int ishandled { get; set; }
        /// <summary>
        /// 处理状态
        /// </summary>
        public int taskprocessstatus { get; set; }
        /// <summary>
        /// 是否可释放
        /// </summary>
        public int isreleased { get; set; }
        /// <summary>
        /// 是否已完成
        /// </summary>
        public int isfinished { get; set; }
        /// <summary>
        /// 产品可追溯编码
        /// </summary>
        [StringLength(100)]
        public string processcardnumber { get; set; }
        /// <summary>
        /// 包装箱条码
        /// </summary>
        [StringLength(100)]
        public string packageno { get; set; }
        /// <summary>
        /// 物料编码
        /// </summary>
        [StringLength(100)]
        public string materialcode { get; set; }
        /// <summary>
        /// 数量
        /// </summary>
        public int quantity { get; set; }
        /// <summary>
        /// 起点编号
        /// </summary>
        public int sourceplaceid { get; set; }
        /// <summary>
        /// 终点编号
        /// </summary>
        public int toplaceid { get; set; }
        /// <summary>
        /// 起点设备通道
        /// </summary>
        [StringLength(50)]
        public string fromport { get; set; }
        /// <summary>
        /// 终点设备通道
        /// </summary>
        [StringLength(50)]
        public string toport { get; set; }
        /// <summary>
        /// 设备名称
        /// </summary>
        [StringLength(50)]
        public string equipname { get; set; }
        /// <summary>
        /// 目标点X坐标
        /// </summary>
        public int toposx { get; set; }
        /// <summary>
        /// 目标点Y坐标
        /// </summary>
        public int toposy { get; set; }
        /// <summary>
        /// 目标点Z坐标
        /// </summary>
        public int toposz { get; set; }
        /// <summary>
        /// 本系统编码
        /// </summary>
        [StringLength(20)]
        [Required]
        public string syscode { get; set; }
        /// <summary>
        /// 任务编号
        /// </summary>
        [StringLength(50)]
        public string taskno { get; set; }
        /// <summary>
        /// 主任务类型
        /// </summary>
        public int maintasktype { get; set; }
        /// <summary>
        /// 目的地
        /// </summary>
        public int targetplaceid { get; set; }
        /// <summary>
        /// 完成次数
        /// </summary>
        public int finishtimes { get; set; }
        /// <summary>
        /// 处理次数
        /// </summary>
        public int handletimes { get; set; }
        /// <summary>
        /// 下节点
        /// </summary>
        public int nextnode { get; set; }
        /// <summary>
        /// 级联
        /// </summary>
        public int islots { get; set; }
    }
}
