using System.ComponentModel;

namespace evteRia.TASK.EnumType
{

    /// <summary>
    /// 设备模式
    /// </summary>
    public enum EDeviceMode
    {
        /// <summary>
        /// 双堆垛机模式 is 0, so a default EDeviceMode reads as 双堆垛机模式.
        /// </summary>
        [Description("双堆垛机模式")]
        双堆垛机模式 = 0,
        [Description("单堆垛机模式")]
        单堆垛机模式 = 1
    }

    /// <summary>
    /// 入库任务下一步状态
    /// </summary>
    public enum EInstorgNextNode
    {
        /// <summary>
        /// 1位置
        /// </summary>
        gate11 = 0,
        /// <summary>
        /// 2位置
        /// </summary>
        gate12 = 1,
        /// <summary>
        /// 3位置
        /// </summary>
        gate13 = 2,
        /// <summary>
        /// 4位置
        /// </summary>
        gate14 = 3,
        /// <summary>
        /// 5位置
        /// </summary>
        gate15 = 4,
        /// <summary>
        /// 堆垛机
        /// </summary>
        stacker = 5,
        /// <summary>
        /// none is 99, not 0, so a default EInstorgNextNode is gate11, and values 6 to 98 are
        /// unnamed. No member of this enum carries a Description.
        /// </summary>
        none = 99
    }

    /// <summary>
    /// 检查状态
    /// </summary>
    public enum EMainTaskCheck
    {
        /// <summary>
        /// 未检查
        /// </summary>
        [Description("未检查")]
        未检查 = 0,
        /// <summary>
        /// 已检查
        /// </summary>
        [Description("已检查")]
        已检查 = 1
    }

    /// <summary>
    /// 任务执行优先级
    /// </summary>
    public enum EMainTaskPriority
    {
        /// <summary>
        /// 普通
        /// </summary>
        [Description("一般")]
        一般 = 0,
        /// <summary>
        /// 优先
        /// </summary>
        [Description("优先")]
        优先 = 1,
        /// <summary>
        /// 加急
        /// </summary>
        [Description("加急")]
        加急 = 2

    }

    /// <summary>
    /// 主任务状态
    /// </summary>
    public enum EMainTaskStatus
    {
        /// <summary>
        /// 未分解
        /// </summary>
        [Description("未分解")]
        未分解 = 0,
        /// <summary>
        /// 已分解
        /// </summary>
        [Description("已分解")]
        已分解 = 1,
        /// <summary>
        /// 已取消
        /// </summary>
        [Description("已取消")]
        已取消 = 2
    }

    /// <summary>
    /// 主任务种类
    /// </summary>
    public enum EMainTaskType
    {
        /// <summary>
        /// 入库
        /// </summary>
        [Description("入库任务")]
        入库任务 = 0,
        /// <summary>
        /// 出库
        /// </summary>
        [Description("出库任务")]
        出库任务 = 1,
        /// <summary>
        /// 移库
        /// </summary>
        [Description("移库任务")]
        移库任务 = 2,
        /// <summary>
        /// 退库
        /// </summary>
        [Description("退库任务")]
        退库任务 = 3
    }

    /// <summary>
    /// 分任务状态
    /// </summary>
    public enum EPartTaskStatus
    {
        /// <summary>
        /// 未开始 is 0, so an unset part task status reads as 未开始.
        /// </summary>
        [Description("未开始")]
        未开始 = 0,
        [Description("执行中")]
        执行中 = 1,
        [Description("已完成")]
        已完成 = 2,
        [Description("已取消")]
        已取消 = 3,
        /// <summary>
        /// 已标记 (4) has no counterpart in EEquipmentStatus, which stops at 已取消 (3).
        /// </summary>
        [Description("已标记")]
        已标记 = 4
    }

    /// <summary>
    /// 分任务种类
    /// </summary>
    public enum EPartTaskType
    {
        /// <summary>
        /// 堆垛机任务
        /// </summary>
        [Description("堆垛机任务")]
        堆垛机任务 = 1,
        /// <summary>
        /// 输送机任务
        /// </summary>
        [Description("输送机任务")]
        输送机任务 = 2,
        /// <summary>
        /// RFID
        /// </summary>
        [Description("RFID任务")]
        RFID任务 = 3
    }
}
