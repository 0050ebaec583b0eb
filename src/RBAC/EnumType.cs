using System.ComponentModel;
using tallaViaCommon.Utils;


namespace evteRia.RBAC.EnumType
{
    /// <summary>
    /// 菜单目标
    /// </summary>
    public enum EContentType
    {
        /// <summary>
        /// BS端菜单
        /// </summary>
        [Description("用于BS端的菜单")]
        用于BS端的菜单 = 0,
        /// <summary>
        /// CS端菜单
        /// </summary>
        [Description("用于CS端的菜单")]
        用于CS端的菜单 = 1
    }
}
