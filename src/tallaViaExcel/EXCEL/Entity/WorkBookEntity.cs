using System;
using System.Collections.Generic;

namespace tallaViaExcel.EXCEL.Entity
{
    /// <summary>
    /// 要读取的工作簿：各工作表按顺序读取
    /// </summary>
    public class WorkBookEntity
    {
        public List<SheetEntity> Sheets { get; set; } = new List<SheetEntity>();
    }

    /// <summary>
    /// 要读取的工作表：第一行为表头，以下每个非空行生成一个实体
    /// </summary>
    public class SheetEntity
    {
        /// <summary>
        /// 工作表名
        /// </summary>
        public string SheetName { get; set; }

        /// <summary>
        /// 每行生成的实体类型
        /// </summary>
        public Type EntityType { get; set; }

        /// <summary>
        /// 表头文字 -> 实体属性名
        /// </summary>
        public Dictionary<string, string> ColumnMap { get; set; } = new Dictionary<string, string>();
    }
}
