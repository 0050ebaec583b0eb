/*
 * Reads an .xlsx workbook with EPPlus into plain objects. FromExcelByEPPlus opens the file, walks
 * the requested sheets in order and gets one list per sheet from ReadSheet. ReadSheet maps header
 * text in row 1 to property names, creates one object of the sheet's type for each data row and
 * converts each cell to its property's type. Errors are reported through the shared ref msg
 * string, not through exceptions.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using OfficeOpenXml;
using tallaViaExcel.EXCEL.Entity;

namespace tallaViaExcel.Utils
{
    public static class ExcelHelper
    {
        /// <summary>
        /// 用EPPlus读取xlsx文件：按workBook中工作表的顺序，每个工作表返回一个列表，表头以下每个非空行一个实体
        /// </summary>
        public static List<List<object>> FromExcelByEPPlus(string path, WorkBookEntity workBook, ref string msg)
        {
            var result = new List<List<object>>();
            // A missing file sets msg and returns an empty list, without opening any package.
            if (!File.Exists(path))
            {
                msg = "文件不存在：" + path;
                return result;
            }
            using (var package = new ExcelPackage(new FileInfo(path)))
            {
                foreach (var sheetEntity in workBook.Sheets)
                {
                    var sheet = package.Workbook.Worksheets[sheetEntity.SheetName];
                    // A missing sheet throws away the sheets already read and returns an empty
                    // list.
                    if (sheet == null)
                    {
                        msg = "工作表不存在：" + sheetEntity.SheetName;
                        return new List<List<object>>();
                    }
                    // A conversion error inside ReadSheet sets msg but still adds the rows read so
                    // far, and the loop goes on to later sheets, so callers must check msg.
                    result.Add(ReadSheet(sheet, sheetEntity, ref msg));
                }
            }
            return result;
        }

        private static List<object> ReadSheet(ExcelWorksheet sheet, SheetEntity sheetEntity, ref string msg)
        {
            var rows = new List<object>();
            // Dimension is null when the sheet has no cells.
            if (sheet.Dimension == null)
            {
                return rows;
            }
            // Column index to property name. Only headers found in ColumnMap after trimming are
            // kept; the other columns are ignored.
            var columns = new Dictionary<int, string>();
            for (var col = 1; col <= sheet.Dimension.End.Column; col++)
            {
                var header = sheet.Cells[1, col].Text.Trim();
                if (sheetEntity.ColumnMap.ContainsKey(header))
                {
                    columns.Add(col, sheetEntity.ColumnMap[header]);
                }
            }
            for (var row = 2; row <= sheet.Dimension.End.Row; row++)
            {
                // EntityType must have a public parameterless constructor.
                var entity = Activator.CreateInstance(sheetEntity.EntityType);
                var empty = true;
                foreach (var column in columns)
                {
                    var cell = sheet.Cells[row, column.Key];
                    // A blank cell leaves its property at its default; the row is kept only if at
                    // least one mapped cell has a value.
                    if (cell.Value == null || cell.Text.Trim() == "")
                    {
                        continue;
                    }
                    empty = false;
                    // Every ColumnMap value must name a public property of EntityType, because
                    // prop is used without a null check.
                    var prop = sheetEntity.EntityType.GetProperty(column.Value);
                    // Nullable types are unwrapped, so an int? property converts to int.
                    var type = Nullable.GetUnderlyingType(prop.PropertyType) ?? prop.PropertyType;
                    object value;
                    if (type == typeof(string))
                        value = cell.Text.Trim();
                    else if (type == typeof(DateTime) && cell.Value is double)
                        value = DateTime.FromOADate((double)cell.Value);
                    else
                    {
                        try
                        {
                            // Invariant culture, so a cell value "3.5" parses the same under any
                            // locale; text such as "abc" for an int property throws and is
                            // reported.
                            value = Convert.ChangeType(cell.Value, type, CultureInfo.InvariantCulture);
                        }
                        catch (Exception)
                        {
                            // The message gives the sheet's row number, the header text and the
                            // cell's displayed text, and reading stops with the rows collected so
                            // far.
                            msg = string.Format("在第{0}行，{1}的值{2}格式不正确，请修改后重新导入", row, sheet.Cells[1, column.Key].Text.Trim(), cell.Text);
                            return rows;
                        }
                    }
                    prop.SetValue(entity, value);
                }
                if (!empty)
                {
                    rows.Add(entity);
                }
            }
            return rows;
        }
    }
}
