/*
 * Imports material records from an Excel workbook into the BASEMaterial table, and exposes one
 * lazily created service instance over MaterialViewDao. ImportExcel reads the sheet rows and
 * checks each row for a code and a width. It maps the type name to a type id and drops codes that
 * already exist in the database or appear earlier in the file. The remaining rows are written with
 * parameterized multi-row INSERT statements inside one transaction. Validation failures and
 * exceptions both come back as false, with the reason in the out message.
 */
using tallaViaCommon.Common.Service;
using tallaViaCommon.Utils;
using evteRia.BASE.Dao;
using evteRia.BASE.Entity;
using evteRia.ORM;
using tallaViaExcel.EXCEL.Entity;
using tallaViaExcel.Utils;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;

namespace evteRia.BASE.Service
{
    public class MaterialViewService : CommonService<MaterialViewEntity, BASEMaterialView, DbModelCore>
    {
        /// <summary>
        /// Guards creation of Instance, so concurrent first calls to GetInstance build only one
        /// service.
        /// </summary>
        private static readonly object Lock = new object();
        private static MaterialViewService Instance = null;

        private MaterialViewService()
            : base(MaterialViewDao.GetInstance())
        { }

        public static MaterialViewService GetInstance()
        {
            // Double-checked locking: the outer test skips the lock once the instance exists, and
            // the inner test stops a thread that waited on the lock from building a second one.
            if (Instance == null)
            {
                lock (Lock)
                {
                    if (Instance == null)
                    {
                        Instance = new MaterialViewService();
                    }
                }
            }

            return Instance;
        }

        /// <summary>
        /// Returns false with msg set when the sheet has no rows, a row fails validation, or
        /// anything throws; thrown errors are also logged.
        /// </summary>
        public bool ImportExcel(string path, WorkBookEntity workBook, out string msg)
        {
            using (DbModelCore dbContext = new DbModelCore())
            {
                try
                {
                    msg = "";

                    // The reader reports a failed read through msg, and throwing it sends that
                    // case through the shared catch block.
                    List<List<object>> excelData = ExcelHelper.FromExcelByEPPlus(path, workBook, ref msg);
                    if (!string.IsNullOrEmpty(msg))
                        throw new Exception(msg);

                    // Only the first list of the result is used as the material rows. The foreach
                    // below casts each entry to MaterialViewEntity, so an entry of another type
                    // throws and is caught.
                    List<object> rows = excelData[0];
                    if (rows.Count < 1)
                    {
                        msg = "物料记录数为0，请修改后重新导入";
                        return false;
                    }

                    // All type records and all existing material codes are loaded once, so the
                    // per-row checks below are in-memory lookups rather than queries.
                    var materialtypeList = dbContext.BASEMaterialTypes.Where(x => true).ToList();

                    int i = 0;
                    List<string> infoList = new List<string>();
                    List<MaterialEntity> alastMaterialList = new List<MaterialEntity>();
                    List<MaterialEntity> newMaterialList = new List<MaterialEntity>();
                    List<string> materialcodelist = dbContext.BASEMaterials.Select(x => x.code).ToList();
                    bool isValid = true;
                    foreach (MaterialViewEntity m in rows)
                    {
                        // i is incremented before the checks and reported as i + 1, so the first
                        // record is reported as row 2.
                        i++;
                        if (string.IsNullOrEmpty(m.Code))
                        {
                            msg = string.Format(@"在第{0}行，物料号不能为空，请修改后重新导入", i + 1);
                            isValid = false;
                            // The first invalid row ends the loop, and the insert phase is
                            // skipped, so nothing from the file is written.
                            break;
                        }

                        if (string.IsNullOrEmpty(m.Wide))
                        {
                            msg = string.Format(@"在第{0}行，宽不能为空，请修改后重新导入", i + 1);
                            isValid = false;
                            break;
                        }

                        // The type is matched by exact name, and an unmatched or empty type name
                        // falls back to 5.
                        var materialtype = materialtypeList.FirstOrDefault(x => x.name == m.TypeName);
                        if (materialtype == null)
                        {
                            m.MaterialType = 5;
                        }
                        else
                        {
                            m.MaterialType = materialtype.id;
                        }
                        // Codes already in the database or seen earlier in this file are skipped
                        // without an error, so the first occurrence wins. The code and width
                        // checks above still run for these rows, so a duplicate with an empty
                        // width still rejects the whole import.
                        if (materialcodelist.Contains(m.Code) || infoList.Contains(m.Code))
                        { continue; }
                        infoList.Add(m.Code);
                        // A missing name is filled from the description, and a missing version
                        // becomes "00".
                        if (string.IsNullOrEmpty(m.Name))
                        {
                            m.Name = m.Description;
                        }

                        if (string.IsNullOrEmpty(m.Version))
                        {
                            m.Version = "00";
                        }


                        var addMaterial = new MaterialEntity
                        {
                            ClassificationSociety = m.ClassificationSociety,
                            Code = m.Code,
                            Cost = m.Cost,
                            CuttingType = m.CuttingType,
                            Description = m.Description,
                            GuaranteePeriod = m.GuaranteePeriod,
                            IssueProjectNo = m.IssueProjectNo,
                            Length = m.Length,
                            SerialNo = m.SerialNo,
                            Name = m.Name,
                            LaneSeparation = m.Laneseparation,
                            MarkingPen = m.MarkingPen,
                            PageNo = m.PageNo,
                            Status = 1,
                            Thick = m.Thick,
                            Unit = m.Unit,
                            Remark = m.Remark,
                            ProcurementProjectNo = m.ProcurementProjectNo,
                            TypeId = m.MaterialType,
                            Version = m.Version,
                            Weight = m.Weight,
                            VerticalPosition = m.VerticalPosition,
                            Wide = m.Wide
                        };
                        newMaterialList.Add(addMaterial);
                    }

                    if (!isValid)
                        return isValid;

                    //批量插入Material
                    string head = @"INSERT INTO BASEMaterial(status, name, code, version, typeid, guaranteeperiod, cost, classificationsociety, unit, serialno, description, remark, verticalposition, weight, issueprojectno, procurementprojectno, cuttingtype, pageno, thick, wide, length, markingpen, laneseparation) VALUES";
                    // s collects one parenthesized value group per row after the shared column
                    // list, and each batch starts again from head.
                    string s = head;
                    List<SqlParameter> parameters = new List<SqlParameter>();
                    int re = 0;
                    // All batches share one transaction. If a batch throws, the transaction is
                    // disposed without Commit and the earlier batches are rolled back.
                    using var transaction = dbContext.Database.BeginTransaction();
                    // When every row was skipped as a duplicate, this loop does not run and the
                    // commit writes nothing.
                    for (int j = 0; j < newMaterialList.Count; j++)
                    {
                        // The value order must match the column list in head. String fields are
                        // coalesced to empty strings, and any null left over becomes DBNull.Value
                        // when its parameter is created.
                        object[] values = new object[]
                        {
                            newMaterialList[j].Status,
                            newMaterialList[j].Name ?? "",
                            newMaterialList[j].Code ?? "",
                            newMaterialList[j].Version ?? "",
                            newMaterialList[j].TypeId,
                            newMaterialList[j].GuaranteePeriod ?? "",
                            newMaterialList[j].Cost,
                            newMaterialList[j].ClassificationSociety ?? "",
                            newMaterialList[j].Unit ?? "",
                            newMaterialList[j].SerialNo ?? "",
                            newMaterialList[j].Description ?? "",
                            newMaterialList[j].Remark ?? "",
                            newMaterialList[j].VerticalPosition ?? "",
                            newMaterialList[j].Weight ?? "",
                            newMaterialList[j].IssueProjectNo ?? "",
                            newMaterialList[j].ProcurementProjectNo ?? "",
                            newMaterialList[j].CuttingType ?? "",
                            newMaterialList[j].PageNo ?? "",
                            newMaterialList[j].Thick ?? "",
                            newMaterialList[j].Wide ?? "",
                            newMaterialList[j].Length ?? "",
                            newMaterialList[j].MarkingPen ?? "",
                            newMaterialList[j].LaneSeparation ?? ""
                        };
                        List<string> names = new List<string>();
                        foreach (object value in values)
                        {
                            // Names are numbered from the current batch's parameter count, so each
                            // batch starts again at @p0.
                            string name = "@p" + parameters.Count;
                            parameters.Add(new SqlParameter(name, value ?? DBNull.Value));
                            names.Add(name);
                        }
                        s += "(" + string.Join(", ", names) + "),";

                        // Each row adds 23 parameters. After 86 rows the batch holds 1978, and
                        // 1978 + 23 = 2001 > 2000, so the batch is sent. This keeps each command
                        // under SQL Server's 2100-parameter limit, and the last row sends whatever
                        // remains.
                        if (parameters.Count + values.Length > 2000 || j == newMaterialList.Count - 1)
                        {
                            // Drops the trailing comma left after the last value group.
                            if (s.EndsWith(","))
                                s = s.Substring(0, s.Length - 1);
                            re += dbContext.Database.ExecuteSqlCommand(s, parameters.ToArray());
                            s = head;
                            parameters = new List<SqlParameter>();
                        }
                    }
                    transaction.Commit();

                    // msg is still empty here, because a non-empty reader message threw earlier,
                    // so this returns true.
                    return string.IsNullOrEmpty(msg);
                }
                catch (Exception ex)
                {
                    msg = ex.Message;
                    LogTextHelper.WriteLog(Properties.Resources.LogDir, this.ToString(), "ImportExcel", ex.Message);
                    return false;
                }
            }
        }
    }
}
