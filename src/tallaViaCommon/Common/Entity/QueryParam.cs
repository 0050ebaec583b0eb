using System.Collections.Generic;

namespace tallaViaCommon.Common.Entity
{
    /// <summary>
    /// 查询参数
    /// </summary>
    public class QueryParam
    {
        /// <summary>
        /// 排序：实体属性名 -> "ASC"/"DESC"
        /// </summary>
        public Dictionary<string, object> Order { get; set; } = new Dictionary<string, object>();

        /// <summary>
        /// 页码，从1开始
        /// </summary>
        public int PageIndex { get; set; } = 1;

        /// <summary>
        /// 每页记录数
        /// </summary>
        public int PageSize { get; set; } = 10;
    }
}
