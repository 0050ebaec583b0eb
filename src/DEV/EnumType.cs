/*
 * Numeric codes for controller and navigation alerts, equipment identities, types and action
 * states, alert events, fork positions, and stacker alarms, commands, modes and states. Every
 * member is pinned to an explicit integer and carries a Description text for display. Because the
 * numbers are explicit, a member's position in its enum never changes its value. Casting an
 * integer that matches no member gives an unnamed enum value rather than an exception, and
 * Enum.IsDefined can tell such values apart.
 */
using System.ComponentModel;

namespace evteRia.DEV.EnumType
{
    /// <summary>
    /// 警告代码
    /// </summary>
    public enum EAlertCode
    {
        /// <summary>
        /// 致命错误
        /// </summary>
        [Description("执行指令时发送致命错误")]
        执行指令时发送致命错误 = 101,

        /// <summary>
        /// Alert codes run from 101 to 132 without gaps, one member per number, so the range
        /// 101–132 covers every named alert.
        /// </summary>
        [Description("导航角度偏差错误")]
        导航角度偏差错误 = 102,

        [Description("横向控制器偏差错误")]
        横向控制器偏差错误 = 103,

        [Description("纵向控制器偏差错误")]
        纵向控制器偏差错误 = 104,

        [Description("正转控制器偏差错误")]
        正转控制器偏差错误 = 105,

        [Description("反转控制器偏差错误")]
        反转控制器偏差错误 = 106,

        /// <summary>
        /// 107 to 110 are warnings that an X, Y or heading correction, or a speed or acceleration,
        /// is too large, unlike the error codes around them.
        /// </summary>
        [Description("警告X向校正过大")]
        警告X向校正过大 = 107,

        [Description("警告Y向校正过大")]
        警告Y向校正过大 = 108,

        [Description("警告导航角度校正过大")]
        警告导航角度校正过大 = 109,

        [Description("警告速度或加速度过大")]
        警告速度或加速度过大 = 110,

        [Description("内存检查错误")]
        内存检查错误 = 111,

        [Description("警告控制器任务采样时间错误")]
        警告控制器任务采样时间错误 = 112,

        [Description("非法的指令号")]
        非法的指令号 = 113,

        [Description("指令缓存区空")]
        指令缓存区空 = 114,

        [Description("指令缓存区溢出")]
        指令缓存区溢出 = 115,

        [Description("非法块结束号")]
        非法块结束号 = 116,

        [Description("指令序列溢出")]
        指令序列溢出 = 117,

        /// <summary>
        /// 118 to 122 cover hardware stops: emergency stop button, drive or steering drive not
        /// ready, fuse fault, drive error and safety sensor.
        /// </summary>
        [Description("急停按钮触发")]
        急停按钮触发 = 118,

        [Description("直行或转向驱动器未就绪")]
        直行或转向驱动器未就绪 = 119,

        [Description("熔断器故障")]
        熔断器故障 = 120,

        [Description("驱动器报错")]
        驱动器报错 = 121,

        [Description("安全传感器触发")]
        安全传感器触发 = 122,

        [Description("执行指令时报错")]
        执行指令时报错 = 123,

        [Description("路线生成时出错")]
        路线生成时出错 = 124,

        /// <summary>
        /// 125 to 129 concern laser navigation data and tags; 127 counts tags detected and 128
        /// counts tags assigned, both below three.
        /// </summary>
        [Description("激光导航仪无测量数据")]
        激光导航仪无测量数据 = 125,

        [Description("无足够的测量数据")]
        无足够的测量数据 = 126,

        [Description("检测到标签数量少于3")]
        检测到标签数量少于3 = 127,

        [Description("少于三个标签被分配")]
        少于三个标签被分配 = 128,

        [Description("标签配置不可用")]
        标签配置不可用 = 129,

        [Description("初始化错误")]
        初始化错误 = 130,

        [Description("PLC和导航控制器通讯错误")]
        PLC和导航控制器通讯错误 = 131,

        [Description("主接触器未吸合")]
        主接触器未吸合 = 132
    }

    /// <summary>
    /// 设备中文名
    /// </summary>
    public enum EEquipmentCnName
    {
        /// <summary>
        /// Each Description text equals the member name, so the display text and the code name show
        /// the same string.
        /// </summary>
        [Description("stacker1")]
        stacker1 = 1,

        [Description("conveyor1")]
        conveyor1 = 2,
    }

    /// <summary>
    /// 设备动作状态
    /// </summary>
    public enum EEquipmentStatus
    {
        /// <summary>
        /// Values 0 to 3 have the same numbers and descriptions as the first four values of
        /// EPartTaskStatus, which adds 4 for marked.
        /// </summary>
        [Description("未开始")]
        未开始 = 0,

        [Description("执行中")]
        执行中 = 1,

        [Description("已完成")]
        已完成 = 2,

        [Description("已取消")]
        已取消 = 3,
    }

    /// <summary>
    /// 设备种类
    /// </summary>
    public enum EEquipmentType
    {
        /// <summary>
        /// RFID
        /// </summary>
        [Description("RFID")]
        RFID = 0,

        /// <summary>
        /// 堆垛机
        /// </summary>
        [Description("堆垛机")]
        堆垛机 = 1,

        /// <summary>
        /// 输送机
        /// </summary>
        [Description("输送机")]
        输送机 = 2,

        /// <summary>
        /// 其他
        /// </summary>
        [Description("其他")]
        其他=99
    }

    /// <summary>
    /// 事件代码
    /// </summary>
    public enum EEventCode
    {
        /// <summary>
        /// 0 is the event of an alert being raised and 1 the event of it being cleared.
        /// </summary>
        [Description("警告触发")]
        警告触发 = 0,

        [Description("警告已修复")]
        警告已修复 = 1
    }

    /// <summary>
    /// 货叉位置
    /// </summary>
    public enum EForkPos
    {
        /// <summary>
        /// 0 is the fork at its home position; 1 and 2 are the left and right sides.
        /// </summary>
        [Description("货叉原位")]
        货叉原位 = 0,
        
        [Description("货叉在左侧")]
        货叉在左侧 = 1,
        
        [Description("货叉在右侧")]
        货叉在右侧 = 2
    }

    /// <summary>
    /// 堆垛机报警
    /// </summary>
    public enum ESrmAlarm
    {
        /// <summary>
        /// 0 stands for an unknown alarm; real codes start at 101 and are grouped by hundreds: 1xx
        /// positioning and fork checks, 2xx lost sensor data and safety trips, 3xx drive and
        /// breaker faults, 4xx slave station faults and oversize loads, 5xx slot and task checks.
        /// </summary>
        [Description("未知")]
        未知 = 0,

        [Description("取货堆垛机有货")]
        取货堆垛机有货 = 101,

        [Description("放货堆垛机无货")]
        放货堆垛机无货 = 102,

        [Description("行走定位异常")]
        行走定位异常 = 103,

        [Description("升降定位异常")]
        升降定位异常 = 104,

        [Description("货叉定位异常")]
        货叉定位异常 = 105,

        [Description("货叉编码器数据异常")]
        货叉编码器数据异常 = 106,

        [Description("货叉原位开关异常")]
        货叉原位开关异常 = 107,

        [Description("左前超宽")]
        左前超宽 = 108,

        [Description("右超高")]
        右超高 = 109,

        [Description("右超长")]
        右超长 = 110,

        [Description("起叉超时")]
        起叉超时 = 111,

        [Description("落叉超时")]
        落叉超时 = 112,

        [Description("货叉力矩异常")]
        货叉力矩异常 = 113,

        [Description("行走_升降寻址数据异常")]
        行走_升降寻址数据异常 = 114,

        [Description("货叉寻址数据异常")]
        货叉寻址数据异常 = 115,

        [Description("货叉运行超时")]
        货叉运行超时 = 116,

        /// <summary>
        /// Within the 200 block, 205 has no member, and 213 and 215 are declared at the end of the
        /// enum instead of here.
        /// </summary>
        [Description("行走激光数据丢失")]
        行走激光数据丢失 = 201,

        [Description("升降条码扫描数据丢失")]
        升降条码扫描数据丢失 = 202,

        [Description("货叉数据丢失")]
        货叉数据丢失 = 203,

        [Description("夹紧装置触发")]
        夹紧装置触发 = 204,

        [Description("超速保护触发")]
        超速保护触发 = 206,

        [Description("行走极限触发")]
        行走极限触发 = 207,

        [Description("升降极限触发")]
        升降极限触发 = 208,

        [Description("柜门急停触发")]
        柜门急停触发 = 209,

        [Description("外部急停触发")]
        外部急停触发 = 210,

        [Description("相序继电器触发")]
        相序继电器触发 = 211,

        [Description("安全继电器")]
        安全继电器 = 212,

        [Description("行走变频器故障")]
        行走变频器故障 = 301,

        [Description("行走马达保护器未正常工作")]
        行走马达保护器未正常工作 = 302,

        [Description("行走抱闸断路器未正常工作")]
        行走抱闸断路器未正常工作 = 303,

        [Description("升降变频器故障")]
        升降变频器故障 = 304,

        [Description("升降马达保护器未正常工作")]
        升降马达保护器未正常工作 = 305,

        [Description("升降抱闸断路器未正常工作")]
        升降抱闸断路器未正常工作 = 306,

        [Description("货叉1变频器故障")]
        货叉1变频器故障 = 307,

        [Description("货叉马达保护器未正常工作")]
        货叉马达保护器未正常工作 = 308,

        [Description("货叉抱闸断路器未正常工作")]
        货叉抱闸断路器未正常工作 = 309,

        [Description("行走制动电阻保护器未正常工作")]
        行走制动电阻保护器未正常工作 = 310,

        [Description("升降扫码数据异常或卡阻")]
        升降扫码数据异常或卡阻 = 311,

        [Description("行走电机马达保护器未正常工作")]
        行走电机马达保护器未正常工作 = 312,

        [Description("货叉2变频器报警")]
        货叉2变频器报警 = 313,

        [Description("软急停触发")]
        软急停触发 = 314,

        [Description("载货台IO从站故障")]
        载货台IO从站故障 = 401,

        [Description("行走变频器从站故障")]
        行走变频器从站故障 = 402,

        [Description("升降变频器从站故障")]
        升降变频器从站故障 = 403,

        [Description("货叉1变频器从站故障")]
        货叉1变频器从站故障 = 404,

        [Description("货叉2变频器从站故障")]
        货叉2变频器从站故障 = 405,

        [Description("提升机通讯中断")]
        提升机通讯中断 = 409,

        /// <summary>
        /// 411 to 415 extend the overwidth, overlength and overheight checks of 108 to 110 to the
        /// remaining sides.
        /// </summary>
        [Description("左后超宽")]
        左后超宽 = 411,

        [Description("右前超宽")]
        右前超宽 = 412,

        [Description("右后超宽")]
        右后超宽 = 413,

        [Description("左超长")]
        左超长 = 414,

        [Description("左超高")]
        左超高 = 415,

        /// <summary>
        /// 501 to 504 are occupancy checks: empty pick, near slot occupied when picking far, put
        /// into a full slot, near slot occupied when placing far.
        /// </summary>
        [Description("空取")]
        空取 = 501,

        [Description("取远货时近处有货")]
        取远货时近处有货 = 502,

        [Description("满入")]
        满入 = 503,

        [Description("放远货时近处有货")]
        放远货时近处有货 = 504,

        /// <summary>
        /// 505 to 507 concern tasks sent from the upper system: send timeout and source or target
        /// location check errors.
        /// </summary>
        [Description("上位任务下发超时")]
        上位任务下发超时 = 505,

        [Description("上位任务源位校验错误")]
        上位任务源位校验错误 = 506,

        [Description("上位任务目标位校验错误")]
        上位任务目标位校验错误 = 507,

        /// <summary>
        /// These three members sit out of numeric order: 213 and 215 belong to the 200 block and
        /// 316 to the 300 block. Every ESrmAlarm value is distinct, so each number maps to one
        /// name.
        /// </summary>
        [Description("急停报警")]
        急停报警=213,

        [Description("弯轨处待机")]
        弯轨处待机=316,

        [Description("登梯口急停")]
        登梯口急停=215,
    }

    /// <summary>
    /// 堆垛机命令代码
    /// </summary>
    public enum ESrmCommand
    {
        /// <summary>
        /// 0 means no command; 1 to 5 are carry, inbound to a full slot, move, pick only and
        /// cancel.
        /// </summary>
        [Description("无")]
        无 = 0,
        [Description("搬运")]
        搬运 = 1,
        [Description("满货位入库")]
        满货位入库 = 2,
        [Description("移动")]
        移动 = 3,
        [Description("仅取货")]
        仅取货 = 4,
        [Description("取消任务")]
        取消任务 = 5
    }

    /// <summary>
    /// 堆垛机模式
    /// </summary>
    public enum ESrmMode
    {
        /// <summary>
        /// 0 is the off mode and 5 the conveyor-linked mode; 1 to 4 are automatic, manual,
        /// semi-automatic and maintenance.
        /// </summary>
        [Description("关机模式")]
        关机模式 = 0,

        [Description("自动模式")]
        自动模式 = 1,

        [Description("手动模式")]
        手动模式 = 2,

        [Description("半自动模式")]
        半自动模式 = 3,

        [Description("维修模式")]
        维修模式 = 4,

        [Description("输送联机")]
        输送联机 = 5
    }

    /// <summary>
    /// 堆垛机状态代码
    /// </summary>
    public enum ESrmState
    {
        /// <summary>
        /// State numbers are not contiguous: 5, 6, 11, 12 and 15 to 19 have no member, and 99 is
        /// declared before 66.
        /// </summary>
        [Description("未知")]
        未知 = 0,

        [Description("堆垛机空闲")]
        堆垛机空闲 = 1,

        //堆垛机相关
        [Description("检查任务数据")]
        检查任务数据 = 2,
        /// <summary>
        /// 3 to 13 name the steps of a carry in pick-then-place order, with a wait for dispatch
        /// cabinet permission between pick done and moving to the place slot.
        /// </summary>
        [Description("定位到取货位")]
        定位到取货位 = 3,
        [Description("取货中")]
        取货中 = 4,
        [Description("取货完成")]
        取货完成 = 7,
        [Description("等待调度柜允许")]
        等待调度柜允许 = 8,
        [Description("移动到放货位置")]
        移动到放货位置 = 9,
        [Description("放货中")]
        放货中 = 10,
        [Description("搬运完成")]
        搬运完成 = 13,
        [Description("空载避让")]
        空载避让 = 14,
        /// <summary>
        /// 20 and 21 are the source and target location checks.
        /// </summary>
        [Description("检查源位置")]
        检查源位置 = 20,
        [Description("检查目标位置")]
        检查目标位置 = 21,
        [Description("报警")]
        报警 = 99,
        /// <summary>
        /// 66 marks task start although its number is above most progress states, so sorting by
        /// number does not follow execution order.
        /// </summary>
        [Description("任务开始")]
        任务开始 = 66
    }
}
