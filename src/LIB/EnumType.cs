namespace LIB.EnumType
{
    /// <summary>
    /// 任务状态(同EPartTaskStatus)
    /// </summary>
    public enum EnumTaskStatus
    {
        WAITING = 0,
        COMPLETED = 2
    }

    /// <summary>
    /// 货位状态(同EPlaceStatus)，OUBOUND为已出库
    /// </summary>
    public enum EnumPlaceStatus
    {
        EMPTY = 0,
        FULL = 2,
        OUBOUND = 3
    }

    /// <summary>
    /// 锁定状态(同EIsLocked)
    /// </summary>
    public enum EnumLockStatus
    {
        UNLOCKSTATUS = 0
    }

    /// <summary>
    /// 分配状态
    /// </summary>
    public enum EnumAssginStatus
    {
        UNASSIGN = 0
    }

    /// <summary>
    /// 主任务类型(同EMainTaskType)
    /// </summary>
    public enum EnumTaskMainType
    {
        RECEIVINGAGVTOSTORE = 0,
        PLACEOUTSTOCK = 1,
        PLACEMOVE = 2
    }

    /// <summary>
    /// 库位类型(同EPlaceType)
    /// </summary>
    public enum EnumPlaceType
    {
        INPLACE = 5,
        OUTPLACE = 6
    }

    /// <summary>
    /// 任务类型(同EPartTaskType的堆垛机任务)
    /// </summary>
    public enum EnumTaskType
    {
        PART = 1
    }

    /// <summary>
    /// 系统编码
    /// </summary>
    public enum ESyscode
    {
        WMS = 1
    }
}
