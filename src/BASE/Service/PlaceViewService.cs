/*
 * Imports storage places from an Excel workbook and looks up place codes by prefix, through a
 * lazily created single service instance. ImportExcel first checks every row: the code and type
 * name must be present, the type must already exist, and no code or Row/Col/Layer position may
 * repeat. Rows whose codes are new are inserted with batched, parameterized INSERTs. Rows with
 * existing codes take the stored id and go to the place DAO's Update. Both the inserts and the
 * update run inside one transaction on the same context. GetPlaceCodes serves prefix lookups from
 * the place view.
 */
using tallaViaCommon.Common.Service;
using tallaViaCommon.Utils;
using evteRia.BASE.Dao;
using evteRia.BASE.Entity;
using evteRia.ORM;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using tallaViaExcel.Utils;
using tallaViaExcel.EXCEL.Entity;

namespace evteRia.BASE.Service
{
    public class PlaceViewService : CommonService<PlaceViewEntity, BASEPlaceView, DbModelCore>
    {
        private static object Lock = new Object();

        private static PlaceViewService Instance = null;

        private PlaceViewService(): base(PlaceViewDao.GetInstance())
        {

        }

        public static PlaceViewService GetInstance()
        {
            if (Instance == null)
            {
                lock (Lock)
                {
                     // Checked again under the lock because another thread may have created the
                     // instance while this one waited.
                     if(Instance == null)
                    {
                        Instance = new PlaceViewService();
                    }
                }
            }
            return Instance;
        }

        public bool ImportExcel(string path, WorkBookEntity workBookEntity, out string msg)
        {
            msg = "";

            using (DbModelCore db = new DbModelCore())
            {
                try
                {
                    List<List<object>> excelData = ExcelHelper.FromExcelByEPPlus(path, workBookEntity, ref msg);

                    // The helper reports read problems through msg, so a non-empty msg is rethrown
                    // and logged in the catch.
                    if (!string.IsNullOrEmpty(msg))
                    {
                        throw new Exception(msg);
                    }

                    List<object> list = excelData[0];

                    if(list.Count < 1)
                    {
                        msg = "库位记录数为0，请修改后重新导入";
                        return false;
                    }

                    // All place types are loaded once, so each row's type name is matched in
                    // memory.
                    List<BASEPlaceType> types = db.BASEPlaceTypes.Where(x => true).ToList();
                    int step = 0;

                    var codes = new List<string>();
                    var locations = new List<string>();

                    foreach (PlaceViewEntity place in list)
                    {
                        step++;
                        if (string.IsNullOrEmpty(place.Code))
                        {
                            // The first record has step 1 and is reported as row 2.
                            msg = string.Format("在第{0}行，库位编号不能为空，请修改后重新导入", step+1);
                            return false;
                        }

                        if (string.IsNullOrEmpty(place.PlaceTypeName))
                        {
                            msg = string.Format("在第{0}行，库位类型不能为空，请修改后重新导入", step + 1);
                            return false;
                        }

                        BASEPlaceType type = types.Where(x => x.name == place.PlaceTypeName).FirstOrDefault();

                        if (type == null)
                        {
                            msg = string.Format("在第{0}行，不存在库位类型{1}，请修改后重新导入", step+1, place.PlaceTypeName);
                            return false;
                        }

                        // TypeId is set before the duplicate checks because the PlaceEntity built
                        // later takes the type from the view row.
                        place.TypeId = type.id;

                        if (codes.Contains(place.Code))
                        {
                            msg = string.Format("在第{0}行，库位编号为{1}的库位已重复出现，请修改后重新导入", step+1, place.Code);
                            return false;
                        }

                        // The position key joins Row, Col and Layer with '#'. For example, row 1,
                        // column 2, layer 3 gives "1#2#3", so two records at the same position are
                        // rejected even when their codes differ.
                        if (locations.Contains(place.Row + "#" + place.Col + "#" + place.Layer))
                        {
                            msg = string.Format("在第{0}行，第{1}排第{2}列第{3}列的库位已出现过，请修改后重新导入", step+1, place.Row,place.Col,place.Layer);
                            return false;
                        }

                        locations.Add(place.Row + "#" + place.Col + "#" + place.Layer);
                        codes.Add(place.Code);

                    }

                    List<PlaceEntity> news = new List<PlaceEntity>();
                    List<PlaceEntity> olds = new List<PlaceEntity>();

                    // Only places whose codes appear in the file are fetched, and only their id
                    // and code, to split inserts from updates.
                    var dbPlaces = db.BASEPlaces.Select(x => new { x.id, x.code }).Where(x => codes.Contains(x.code)).ToList();
                  

                    foreach (PlaceViewEntity place in list)
                    {

                        var dbPlace = dbPlaces.Where(x => x.code == place.Code).FirstOrDefault();

                        if (dbPlace == null)
                        {
                            news.Add(new PlaceEntity(place));
                        } else
                        {
                            place.Id = dbPlace.id;
                            olds.Add(new PlaceEntity(place));
                        }

                    }


                    // Integer division gives 125 rows per statement. With 16 parameters per row,
                    // that is 2000 parameters per command.
                    int batchSize = 2000 / 16;
                    // If the try block is left without Commit, the transaction is disposed
                    // uncommitted, so the inserts and updates are rolled back together.
                    using var transaction = db.Database.BeginTransaction();
                    // For example, 300 new rows give Ceiling(2.4) = 3 statements of 125, 125 and
                    // 50 rows. With no new rows the loop does not run.
                    for (int i = 0; i < Math.Ceiling(news.Count / (double)batchSize); i++)
                    {
                        string sqls = string.Format(@"INSERT INTO [dbo].[BASEPlace] (code,typeid,heightlevel,row,col,layer,length,width,height,posx,posy,posz,maxweight,status,islock,isexecute) VALUES");
                        List<object> parameters = new List<object>();
                        for (int j = i * batchSize; j < i * batchSize + batchSize; j++)
                        {
                            if (j == news.Count)
                            {
                                break;
                            }
                            // The order of values must match the column list in the INSERT above.
                            // A null value is sent as DBNull.Value.
                            object[] values = { news[j].Code, news[j].TypeId, news[j].HeightLevel, news[j].Row, news[j].Col, news[j].Layer, news[j].Length, news[j].Width, news[j].Height, news[j].Posx, news[j].Posy, news[j].Posz, news[j].MaxWeight, news[j].Status, news[j].IsLock, news[j].IsExecute };
                            sqls += "(";
                            for (int k = 0; k < values.Length; k++)
                            {
                                sqls += string.Format(@"@p{0}", parameters.Count) + (k < values.Length - 1 ? "," : "");
                                parameters.Add(values[k] ?? DBNull.Value);
                            }
                            sqls += "),";

                        }
                        // Each batch holds at least one row, so the last character is always the
                        // trailing comma after the final tuple.
                        sqls = sqls.Substring(0, sqls.Length - 1);
                        int count = db.Database.ExecuteSqlCommand(sqls, parameters.ToArray());
                    }

                    PlaceDao.GetInstance().Update(olds, db);

                    // Saves whatever changes the DAO's Update left tracked on db, before the
                    // commit.
                    db.SaveChanges();
                    transaction.Commit();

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

        public List<string>GetPlaceCodes(string term, int size, out string msg)
        {

            using (var db = new DbModelCore())
            {
                try
                {
                    msg = "";
                    // An empty or null term returns an empty list without querying.
                    if (string.IsNullOrEmpty(term))
                    {
                        return new List<string>();
                    }
                    // Prefix match on code with the highest ids first, capped at size results.
                    var dbPlaces = db.BASEPlaceViews.Select(x => new { x.id, x.code }).OrderByDescending(x=>x.id).Where(x=>x.code.StartsWith(term)).Skip(0).Take(size).ToList();

                    List<string> placecodes = new List<string>();

                    dbPlaces.ForEach(x => placecodes.Add(x.code));

                    return placecodes;
                } catch(Exception e)
                {
                    // On failure the caller gets an empty list, with the reason in msg and in the
                    // log.
                    msg = e.Message;
                    LogTextHelper.WriteLog(Properties.Resources.LogDir, this.ToString(), "GetPlaceCodes", e.Message);
                    return new List<string>();
                }
            }

        }



    }
}
