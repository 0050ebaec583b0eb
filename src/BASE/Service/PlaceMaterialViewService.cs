/*
 * Reads place and material data for the storage map. It offers one lazily created service
 * instance, two raw SQL queries and a lookup of the place code that holds a given material. The
 * queries return the place counts and a per-place preview. Each method opens its own context, and
 * on failure it logs the exception and returns an empty result instead of throwing.
 */
using tallaViaCommon.Common.Service;
using tallaViaCommon.Utils;
using evteRia.BASE.Dao;
using evteRia.BASE.Entity;
using evteRia.ORM;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;

namespace evteRia.BASE.Service
{
    public class PlaceMaterialViewService : CommonService<PlaceMaterialViewEntity, BASEPlaceMaterialView, DbModelCore>
    {
        private static readonly object Lock = new object();
        private static PlaceMaterialViewService Instance = null;

        private PlaceMaterialViewService()
            : base(PlaceMaterialViewDao.GetInstance())
        { }

        public static PlaceMaterialViewService GetInstance()
        {
            if (Instance == null)
            {
                lock (Lock)
                {
                    if (Instance == null)
                    {
                        Instance = new PlaceMaterialViewService();
                    }
                }
            }

            return Instance;
        }
        /// <summary>
        /// 查询库位物料状态
        /// </summary>
        /// <returns>查询结果</returns>
        public List<PlaceStatusNumEntity> GetPlaceStatusNum(out string msg)
        {
            msg = "";
            List<PlaceStatusNumEntity> returnNum = new List<PlaceStatusNumEntity>();
            try
            {
                using (DbModelCore dbContext = new DbModelCore())
                {
                    // Each subquery returns one row with the constant id 1, so the left joins on
                    // id merge its three counts into a single result row. The counts are status 0,
                    // status 2 and islock = 1, each for typeid 4.
                    string sql = @"select A.EmptyPlace,B.FullPlace,C.LockPlace from 
                              (select 1 as id,COUNT(id) as EmptyPlace from BASEPlace where typeid=4 and status=0 )A left join
                              (select 1 as id,COUNT(id) as FullPlace from BASEPlace where typeid=4 and status=2)B on A.id=B.id left join
                              (select 1 as id,COUNT(id) as LockPlace from BASEPlace where typeid=4 and islock=1)C on A.id=C.id";
                    returnNum = dbContext.Database.SqlQuery<PlaceStatusNumEntity>(sql).ToList();
                }
                return returnNum;
            }
            catch (Exception ex)
            {
                // msg gets the full exception text, stack trace included, while the log gets only
                // the message; the caller receives an empty list.
                msg = ex.ToString();
                LogTextHelper.WriteLog(Properties.Resources.LogDir, this.ToString(), "GetPlaceStatusNum", ex.Message);
                return returnNum;
            }
        }
        /// <summary>
        /// 查询库位图
        /// </summary>
        /// <returns>查询结果</returns>
        public List<PlaceMaterialViewEntity> GetPlacePreview(out string msg)
        {
            msg = "";
            List<PlaceMaterialViewEntity> placePreview = new List<PlaceMaterialViewEntity>();
            try
            {
                using (DbModelCore dbContext = new DbModelCore())
                {
                    // Starting from BASEPlace with left outer joins keeps places that hold no
                    // material, with their material columns null. For those rows, ISNULL puts in a
                    // fixed placeholder date for the binding times and 0 for materialstatus and
                    // materialid. Only typeid 4 and 17 places are returned, highest layer first
                    // and then by ascending column.
                    string sql = @"SELECT A.id, ISNULL(C.createtime,'1990-01-01') as createtime, ISNULL(C.updatetime,'1990-01-01') as updatetime, A.code AS placecode, A.status,
A.islock, A.isexecute, B.name as placetypename, B.remark as placetyperemark, D.name, D.code AS materialcode, D.description, D.typeremark, D.typename, 
ISNULL(D.status,0) AS materialstatus, A.id as placeid, ISNULL(C.materialid,0) as materialid, D.remark, A.layer, A.col, A.row, A.typeid as placetypeid
FROM   dbo.BASEPlace AS A LEFT OUTER JOIN
       dbo.BASEPlaceType AS B ON A.typeid = B.id LEFT OUTER JOIN
       dbo.BASEPlaceMaterial as C on A.id=C.placeid  LEFT OUTER JOIN
       dbo.BASEMaterialView AS D ON C.materialid= D.id where A.typeid=4 or A.typeid=17 order by layer desc,col asc ";
                    placePreview = dbContext.Database.SqlQuery<PlaceMaterialViewEntity>(sql).ToList();
                }
                return placePreview;
            }
            catch (Exception ex)
            {
                msg = ex.ToString();
                LogTextHelper.WriteLog(Properties.Resources.LogDir, this.ToString(), "GetPlacePreview", ex.Message);
                return placePreview;
            }
        }

        /// <summary>
        /// 根据物料号查找库位
        /// </summary>
        public string GetPlaceMaterialViews(string materialcode)
        {
            
            try
            {
                using (DbModelCore dbContext = new DbModelCore())
                {
                    // Returns the place code of the first view row with this material code. When
                    // nothing matches, FirstOrDefault yields null and reading placecode throws, so
                    // the catch logs the error and returns an empty string.
                    return dbContext.BASEPlaceMaterialViews.Where(x => x.materialcode  == materialcode).FirstOrDefault().placecode;
                }
            }
            catch (Exception ex)
            {
                LogTextHelper.WriteLog(Properties.Resources.LogDir, this.ToString(), "GetPlaceMaterialViews", ex.Message);
                return "";
            }
        }
    }
}
