using System.ComponentModel;

namespace evteRia.BASE.EnumType
{
    /// <summary>
    /// 切割类型
    /// </summary>
    public enum ECuttingType
    {
        /// <summary>
        /// DPR
        /// </summary>
        [Description("DPR")]
        DPR = 1
    }

    /// <summary>
    /// 出入库单状态
    /// </summary>
    public enum EInOutListStatus
    {
        /// <summary>
        /// 未生成 is 0, so a default-initialised EInOutListStatus reads as 未生成.
        /// </summary>
        [Description("未生成")]
        未生成 = 0,
        [Description("已生成")]
        已生成 = 1
    }

    /// <summary>
    /// 出入库单状态
    /// </summary>
    public enum EInOutStatus
    {
        /// <summary>
        /// 入库 is 0, so an unset EInOutStatus reads as 入库.
        /// </summary>
        [Description("入库")]
        入库 = 0,
        [Description("出库")]
        出库 = 1
    }

    /// <summary>
    /// 是否满标志
    /// </summary>
    public enum EIsFull
    {
        /// <summary>
        /// 不满 is 0, so the default EIsFull value is 不满.
        /// </summary>
        [Description("不满")]
        不满 = 0,
        [Description("满")]
        满 = 1
    }

    /// <summary>
    /// 是否锁定
    /// </summary>
    public enum EIsLocked
    {
        /// <summary>
        /// 不锁定
        /// </summary>
        [Description("不锁定")]
        不锁定 = 0,
        /// <summary>
        /// 锁定
        /// </summary>
        [Description("锁定")]
        锁定 = 1
    }

    /// <summary>
    /// 物料状态
    /// </summary>
    public enum EMaterialFlag
    {
        /// <summary>
        /// 锁定
        /// </summary>
        [Description("锁定")]
        锁定 = 0,
        /// <summary>
        /// 解锁
        /// </summary>
        [Description("解锁")]
        解锁 = 1
    }

    /// <summary>
    /// 物料种类
    /// </summary>
    public enum EMaterialKind
    {
        /// <summary>
        /// 物料号来源MES
        /// </summary>
        [Description("MES物料")]
        MES物料 = 1,
        /// <summary>
        /// 物料号来源精智
        /// </summary>
        [Description("精智物料")]
        精智物料 = 2,
        /// <summary>
        /// 空托盘
        /// </summary>
        [Description("空托盘")]
        空托盘 = 3
    }

    /// <summary>
    /// 物料类型
    /// </summary>
    public enum EMaterialType
    {
        /// <summary>
        /// 零件 is 0, so an unset EMaterialType reads as 零件, not 其他.
        /// </summary>
        [Description("零件")]
        零件 = 0,

        [Description("钢材")]
        钢材 = 1,

        [Description("AH36")]
        AH36 = 2,

        /// <summary>
        /// 其他 is 99 rather than 3. Ints 3 to 98 cast to EMaterialType give values with no name and
        /// no Description.
        /// </summary>
        [Description("其他")]
        其他 = 99

    }

    /// <summary>
    /// 放货优先级
    /// </summary>
    public enum EPlacePriority
    {
        /// <summary>
        /// 内侧
        /// </summary>
        [Description("在内侧")]
        在内侧 = 0,
        /// <summary>
        /// 外侧
        /// </summary>
        [Description("在外侧")]
        在外侧 = 1
    }

    /// <summary>
    /// 库位状态
    /// </summary>
    public enum EPlaceStatus
    {
        /// <summary>
        /// 有货 here is 2, while IsHaveMaterial.有货库位 is 1. A direct int cast maps 执行中 (1) to 有货库位,
        /// and maps 有货 (2) to no named IsHaveMaterial value.
        /// </summary>
        [Description("空库位")]
        空库位 = 0,
        [Description("执行中")]
        执行中 = 1,
        [Description("有货")]
        有货 = 2
    }

    /// <summary>
    /// 库位类型
    /// </summary>
    public enum EPlaceType
    {
        /// <summary>
        /// 普通库位
        /// </summary>
        [Description("普通库位")]
        普通库位 = 4,

        /// <summary>
        /// 入库口
        /// </summary>
        [Description("入库口")]
        入库口 = 5,

        /// <summary>
        /// 出库口
        /// </summary>
        [Description("出库口")]
        出库口 = 6,

        /// <summary>
        /// 输送机端口
        /// </summary>
        [Description("输送机端口")]
        输送机端口 = 7,

        /// <summary>
        /// 不合格缓存位
        /// </summary>
        [Description("不合格缓存位")]
        不合格缓存位 = 17,

        /// <summary>
        /// 输送机
        /// </summary>
        [Description("输送机")]
        输送机 = 18,

        /// <summary>
        /// 输送线
        /// </summary>
        [Description("输送线")]
        输送线 = 99
    }

    /// <summary>
    /// 数据状态
    /// </summary>
    public enum EStatus
    {
        /// <summary>
        /// 禁用 is 0, so a default EStatus is 禁用, not 启用.
        /// </summary>
        [Description("禁用")]
        禁用 = 0,
        [Description("启用")]
        启用 = 1
    }

    /// <summary>
    /// 库位是否有货
    /// </summary>
    public enum IsHaveMaterial
    {
        /// <summary>
        /// 有货库位 is 1, not EPlaceStatus.有货 (2), so the two enums cannot be converted by casting.
        /// </summary>
        [Description("空库位")]
        空库位 = 0,
        [Description("有货库位")]
        有货库位 = 1
    }

    /// <summary>
    /// Task类型
    /// </summary>
    public enum TaskType
    {
        /// <summary>
        /// 手动热前入库
        /// </summary>
        [Description("手动热前入库")]
        手动热前入库 = 0,
        /// <summary>
        /// 手动精智入库
        /// </summary>
        [Description("手动精智入库")]
        手动精智入库 = 1,
        /// <summary>
        /// 出库
        /// </summary>
        [Description("手动出库")]
        手动出库 = 2
    }

}
