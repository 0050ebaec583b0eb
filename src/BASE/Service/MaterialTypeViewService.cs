/*
 * Imports material types from an Excel workbook into the BASEMaterialType table through a lazily
 * created single service instance. ImportExcel checks every row before writing, so the first blank
 * or repeated name rejects the whole file. It then looks up which names already exist. Unknown
 * names are inserted with batched, parameterized INSERT statements, and known ones take their
 * stored id and are passed to the material type DAO's Update on the same context. Every outcome
 * comes back as the bool result plus msg.
 */
using tallaViaCommon.Common.Service;
using evteRia.BASE.Entity;
using evteRia.ORM;
using System;
using System.Collections.Generic;
using System.Linq;
using evteRia.BASE.Dao;
using tallaViaCommon.Utils;
using tallaViaExcel.Utils;
using tallaViaExcel.EXCEL.Entity;

namespace evteRia.BASE.Service
{
    public class MaterialTypeViewService : CommonService<MaterialTypeViewEntity, BASEMaterialTypeView, DbModelCore>
    {
        private static object Lock = new Object();

        private static MaterialTypeViewService Instance = null;

        /// <summary>
        /// Private, so instances come only from GetInstance; it hands the view DAO singleton to the
        /// base service.
        /// </summary>
        private MaterialTypeViewService(): base(MaterialTypeViewDao.GetInstance())
        {
        }

        public static MaterialTypeViewService GetInstance()
        {
            if (Instance == null)
            {
                lock (Lock)
                {
                     // Checked again under the lock because another thread may have created the
                     // instance while this one waited.
                     if(Instance == null)
                    {
                        Instance = new MaterialTypeViewService();
                    }
                }
            }
            return Instance;
        }

        public bool ImportExcel(string path, WorkBookEntity workBook, out string msg)
        {
            using (DbModelCore db = new DbModelCore())
            {
                try
                {
                    msg = "";
                    // The helper reports read problems through msg, so a non-empty msg is rethrown
                    // and ends in the catch below.
                    List<List<object>> excelData = ExcelHelper.FromExcelByEPPlus(path, workBook, ref msg);

                    if (!string.IsNullOrEmpty(msg))
                    {
                        throw new Exception(msg);
                    }

                    // Only the first returned list is imported, and the foreach casts each element
                    // to MaterialTypeViewEntity; an element of another type fails into the catch.
                    List<object> list = excelData[0];

                    if (list.Count < 1)
                    {
                        msg = "物料类型记录数为0，请修改后重新导入";
                        return false;
                    }

                    int step = 0;

                    List<string> names = new List<string>();
                    foreach(MaterialTypeViewEntity t in list)
                    {
                        step++;
                        if (string.IsNullOrEmpty(t.Name))
                        {
                            // The first record has step 1 and is reported as row 2.
                            msg = string.Format("在第{0}行，物料名不能为空，请修改后重新导入", step + 1);
                            return false;
                        }
                        if (names.Contains(t.Name))
                        {
                            msg = string.Format("在第{0}行，物料类型{1}已重复出现，请修改后重新导入", step + 1, t.Name);
                            return false;

                        }
                        names.Add(t.Name);

                    }

                    List<MaterialTypeEntity> news = new List<MaterialTypeEntity>();
                    List<MaterialTypeEntity> olds = new List<MaterialTypeEntity>();

                    // Only id and name are fetched, and only for the names in the file, which is
                    // enough to split updates from inserts.
                    var dbTypes = db.BASEMaterialTypes.Select(x => new
                    {
                        id = x.id,
                        name = x.name
                    }).Where(x => names.Contains(x.name)).ToList();
                    foreach(MaterialTypeViewEntity t in list)
                    {
                        var dbType = dbTypes.Where(x => x.name == t.Name).FirstOrDefault();
                        if (dbType == null)
                        {
                            news.Add(new MaterialTypeEntity(t));
                        }
                        else
                        {
                            t.Id = dbType.id;
                            olds.Add(new MaterialTypeEntity(t));
                        }
                    }

                    
                    // Each INSERT carries 500 rows of three parameters. For example, 1201 new rows
                    // give Ceiling(2.402) = 3 statements, and the last one stops when j reaches
                    // news.Count.
                    for (int i = 0; i < Math.Ceiling(news.Count/500.0); i++)
                    {
                        string sqls = string.Format(@"INSERT INTO [dbo].[BASEMaterialType]( name, type, remark ) VALUES");
                        List<object> parameters = new List<object>();
                        for(int j = i*500; j < i*500+500; j++)
                        {
                            if (j == news.Count)
                            {
                                break;
                            }
                            // Placeholders are numbered from the parameter count before adding, so
                            // they run @p0, @p1, @p2, @p3 and restart in each batch.
                            sqls += string.Format(@"(@p{0}, @p{1}, @p{2}),", parameters.Count, parameters.Count + 1, parameters.Count + 2);
                            parameters.Add(news[j].Name);
                            // A null Type or Remark is sent as DBNull.Value so the column gets SQL
                            // NULL.
                            parameters.Add((object)news[j].Type ?? DBNull.Value);
                            parameters.Add((object)news[j].Remark ?? DBNull.Value);
                            
                        }
                        if (sqls.EndsWith(","))
                        {
                            sqls = sqls.Substring(0, sqls.Length - 1);
                        }
                        int count = db.Database.ExecuteSqlCommand(sqls, parameters.ToArray());
                    }

                    MaterialTypeDao.GetInstance().Update(olds, db);

                    return string.IsNullOrEmpty(msg);
                }
                catch (Exception e)
                {
                    msg = e.Message;
                    LogTextHelper.WriteLog(Properties.Resources.LogDir, this.ToString(), "ImportExcel", e.Message);
                    return false;
                }
            }
        }
    }
}
