/*
 * Serves the in/out list detail view and two write operations that use a DbModelCore context
 * directly instead of the DAO given to the base. Each public method opens its own context and
 * catches every exception. It logs the exception under the method's name and reports failure
 * through a null, -1 or false result, plus the msg out parameter where there is one. ImportExcel
 * reads a workbook and checks every row against the material and material type tables. It then
 * bulk-inserts only the rows whose code is not already in BASEInputMaterial.
 */
using tallaViaCommon.Common.Service;
using tallaViaCommon.Utils;
using evteRia.BASE.Entity;
using evteRia.ORM;
using tallaViaExcel.EXCEL.Entity;
using tallaViaExcel.Utils;
using System;
using System.Collections.Generic;
using System.Linq;

namespace evteRia.BASE.Service
{
    public class InOutListDetailViewService : CommonService<InOutListDetailViewEntity, BASEInOutListDetailView, DbModelCore>
    {
        #region 单例模式
        private static object Lock = new object();
        private static InOutListDetailViewService Instance = null;
        private InOutListDetailViewService() : base(Dao.InOutListDetailViewDao.GetInstance())
        {
        }

        public static InOutListDetailViewService GetInstance()
        {
            if (Instance == null)
            {
                lock (Lock)
                {
                    if (Instance == null)
                    {
                        Instance = new InOutListDetailViewService();
                    }
                }
            }

            return Instance;
        }
        #endregion

        /// <summary>
        /// 获取指定单据号的出入库单详情
        /// </summary>
        /// <param name="listno"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        public List<InOutListDetailViewEntity> GetListDetailByListNo(string listno, out string msg)
        {
            using (DbModelCore dbModel = new DbModelCore())
            {
                try
                {
                    // msg must be set on every path because it is an out parameter. Empty means
                    // success, and a list number with no rows yields an empty list, not null.
                    msg = "";

                    List<InOutListDetailViewEntity> lists = new List<InOutListDetailViewEntity>();
                    // Matches listno exactly and materializes the rows before the context is
                    // disposed at the end of the using block.
                    List<BASEInOutListDetailView> li = dbModel.BASEInOutListDetailViews.Where(x => x.listno == listno).ToList();
                    li.ForEach(x => lists.Add(new InOutListDetailViewEntity(x)));

                    return lists;

                }
                catch (Exception ex)
                {
                    msg = ex.Message;
                    LogTextHelper.WriteLog(Properties.Resources.LogDir, this.ToString(), "GetListDetailByListNo", ex.Message);
                    // Null, not an empty list, tells the caller the query failed, and msg carries
                    // the exception text.
                    return null;
                }
            }
        }

        /// <summary>
        /// 修改单据
        /// </summary>
        /// <param name="listno"></param>
        /// <param name="islots"></param>
        /// <returns></returns>
        public int UpdateByListNo(string listno, int islots)
        {
            using (DbModelCore dbModel = new DbModelCore())
            {
                try
                {
                    // Only the first list header with this number is updated. With no header the
                    // method returns -1 without saving, the same value used after an exception.
                    BASEInOutList inOutList = dbModel.BASEInOutLists.FirstOrDefault(x => x.listno == listno);

                    if (inOutList != null)
                    {
                        int id = inOutList.id;

                        //更新清单详情表的isfinish
                        List<BASEInOutListDetail> inOutListDetails = dbModel.BASEInOutListDetails.Where(x => x.inoutlistid == id).ToList();
                        if (inOutListDetails != null && inOutListDetails.Count > 0)
                        {
                            // Details and header changes are tracked by the context and written
                            // together by the single SaveChanges below.
                            inOutListDetails.ForEach(x => x.isfinish = 1);
                        }

                        inOutList.status = 1;
                        inOutList.islots = islots;

                        // Returns the number of rows written, e.g. 4 for a header plus three
                        // details that all changed.
                        return dbModel.SaveChanges();
                    }

                    return -1;
                }
                catch (Exception ex)
                {
                    LogTextHelper.WriteLog(Properties.Resources.LogDir, this.ToString(), "UpdateByListNo", ex.Message);
                    return -1;
                }
            }
        }

        /// <summary>
        /// 导入excel物料
        /// </summary>
        /// <param name="path"></param>
        /// <param name="workBook"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        public bool ImportExcel(string path, WorkBookEntity workBook, out string msg)
        {
            using (DbModelCore m = new DbModelCore())
            {
                try
                {
                    msg = "";
                    // The helper reports read errors through msg. A non-empty msg is rethrown so
                    // the catch block logs it and returns false with the same text.
                    List<List<object>> lists = ExcelHelper.FromExcelByEPPlus(path, workBook, ref msg);

                    if (!string.IsNullOrEmpty(msg))
                    {
                        throw new Exception(msg);
                    }

                    // Only the first entry of the result is used as the row list. The loops below
                    // cast each row to InputMaterialEntity, so a row of another type throws into
                    // the catch block.
                    List<object> rows = lists[0];
                    if (rows.Count < 1)
                    {
                        msg = "物料记录数为0，请修改后重新导入";
                        return false;
                    }

                    // Both lookup tables are loaded whole, once, so each row check below searches
                    // memory instead of querying.
                    List<BASEMaterialType> types = m.BASEMaterialTypes.ToList();
                    List<BASEMaterial> materials = m.BASEMaterials.ToList();

                    ///1.检查excel
                    int index = 0;
                    List<string> codes = new List<string>();
                    foreach (Entity.InputMaterialEntity m1 in rows)
                    {
                        /////判断每一行是否都存在对应的物料类型和物料
                        index++;

                        // index is incremented before the checks and the message shows index + 1,
                        // so the first row is reported as row 2. Any failed check returns false
                        // before anything is inserted.
                        if (string.IsNullOrEmpty(m1.Code))
                        {
                            msg = $"在第{index + 1}行，物料号不能为空，请修改后重新导入";
                            return false;
                        }

                        if (string.IsNullOrEmpty(m1.TypeName))
                        {
                            msg = $"在第{index + 1}行，类型名称不能为空，请修改后重新导入";
                            return false;
                        }

                        //物料类型
                        BASEMaterialType type = types.FirstOrDefault(x => x.name == m1.TypeName);
                        if (type == null)
                        {
                            msg = $"在第{index + 1}行，没有找到物料类型{m1.TypeName}，请修改后重新导入";
                            return false;
                        }

                        //物料
                        BASEMaterial material = materials.FirstOrDefault(x => x.code == m1.Code);
                        if (material == null)
                        {
                            msg = $"在第{index + 1}行，没有找到物料号{m1.Code}，请修改后重新导入";
                            return false;
                        }

                        //判断是否有重复数据
                        if (codes.Contains(m1.Code))
                        {
                            // Duplicates are checked only within the workbook; codes already in
                            // the database are skipped in step 2, not reported.
                            msg = $"在第{index + 1}行，物料编号为{m1.Code}的物料已重复出现，请修改后重新导入";
                            return false;
                        }

                        codes.Add(m1.Code);
                    }

                    ///2.判断excel中的料号在数据库中是否存在，如果存在不导入
                    List<Entity.InputMaterialEntity> models = new List<Entity.InputMaterialEntity>();
                    // Fetches only the id and code of existing rows whose code is in the workbook;
                    // Contains on the list becomes an IN filter.
                    var existingCodes = m.BASEInputMaterials.Select(x => new { x.id, x.code }).Where(x => codes.Contains(x.code)).ToList();
                    foreach (Entity.InputMaterialEntity component in rows)
                    {
                        //判断是否已经存在
                        var temp = existingCodes.FirstOrDefault(x => x.code == component.Code);
                        // Existing codes are skipped silently, so re-importing the same workbook
                        // inserts nothing and still returns true.
                        if (temp != null)
                        {
                            //编号存在，则不导入数据库
                        }
                        else
                        {
                            //不在，则新增导入数据库
                            models.Add(component);
                        }
                    }

                    //3.生成SQL语句 导入excel中的物料到数据表
                    for (int i = 0; i < Math.Ceiling(models.Count / 100.0); i++)
                    {
                        // Rows are inserted in batches of 100 per statement. With 250 rows the
                        // outer loop runs Math.Ceiling(2.5) = 3 times, over indexes 0–99, 100–199
                        // and 200–249, and the inner loop breaks at j == 250.
                        string sql = string.Format("INSERT INTO BASEInputMaterial(status,code,name,typename,cuttingtype,listno,classificationsociety,serialno,thick,wide,length) VALUES");
                        List<object> parameters = new List<object>();
                        for (int j = i * 100; j < i * 100 + 100; j++)
                        {
                            if (j == models.Count)
                            {
                                break;
                            }

                            // Order must match the INSERT column list. status is always the fixed
                            // text, and null fields become empty strings.
                            object[] values = new object[]
                            {
                                "未生成"
                                , models[j].Code ?? ""
                                , models[j].Name ?? ""
                                , models[j].TypeName ?? ""
                                , models[j].CuttingType ?? ""
                                , models[j].ListNo ?? ""
                                , models[j].ClassificationSociety ?? ""
                                , models[j].SerialNo ?? ""
                                , models[j].Thick ?? ""
                                , models[j].Wide ?? ""
                                , models[j].Length ?? ""
                            };

                            List<string> holders = new List<string>();
                            foreach (object value in values)
                            {
                                // Placeholders are numbered by the running parameter count, so the
                                // first row gets {0} to {10} and the second {11} to {21}.
                                // ExecuteSqlCommand binds each {n} to parameters[n] as a database
                                // parameter.
                                holders.Add("{" + parameters.Count + "}");
                                parameters.Add(value);
                            }

                            sql += "(" + string.Join(", ", holders) + "),";
                        }

                        // Drops the comma after the last row tuple so the VALUES list is valid
                        // SQL.
                        if (sql.EndsWith(","))
                        {
                            sql = sql.Substring(0, sql.Length - 1);
                        }

                        int result = m.Database.ExecuteSqlCommand(sql, parameters.ToArray());
                    }

                    //如果正常执行，此msg应为空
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
