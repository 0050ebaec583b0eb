/*
 * Inventory check plan states, stored as integers: 0 not counted, 1 not verified, 2 counted.
 */
using System.ComponentModel;

namespace evteRia.Check.EnumType
{
    /// <summary>
    /// 计划状态枚举
    /// </summary>
    public enum EPlanStatus
    {
        [Description("未盘点")]
        未盘点 = 0,

        [Description("未核对")]
        未核对 = 1,

        [Description("已盘点")]
        已盘点 = 2
    }
}
