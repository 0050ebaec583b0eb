/*
 * Provides a single, lazily created service for storage place rows, adding four kinds of operation
 * to the inherited CommonService: a search for codes by prefix, a query for empty ordinary places
 * together with gate places, and three bulk updates. The updates differ only in which columns they
 * set. Reset clears status, the lock flag and isexecute; unlock clears only the lock flag and
 * isexecute; lock sets only the lock flag. Each method uses its own DbModelCore for one call and
 * turns exceptions into a log line and an empty or zero result.
 */
using tallaViaCommon.Common.Dao;
using evteRia.BASE.Dao;
using evteRia.BASE.Entity;
using evteRia.BASE.EnumType;
using evteRia.ORM;
using System;
using System.Collections.Generic;
using System.Linq;
using tallaViaCommon.Utils;

namespace evteRia.BASE.Service
{
    public class PlaceService : tallaViaCommon.Common.Service.CommonService<PlaceEntity, BASEPlace, DbModelCore>
    {
        private static object Lock = new object();
        private static PlaceService Instance = null;

        private PlaceService() : base(PlaceDao.GetInstance()){ }

        /// <summary>
        /// 实例化对象 线程安全
        /// </summary>
        /// <returns></returns>
        public static PlaceService GetInstance()
        {
            // The double null check around Lock lets only one thread construct the instance, and
            // the lock is skipped once the instance exists.
            if (Instance == null)
            {
                lock (Lock)
                {
                    if (Instance == null)
                    {
                        Instance = new PlaceService();
                    }
                }
            }
            return Instance;
        }

        /// <summary>
        /// 获取库位编码
        /// </summary>
        /// <param name="term"></param>
        /// <param name="size"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        public List<string> GetCodes(string term, int size, out string msg)
        {
            msg = "";
            if (string.IsNullOrEmpty(term))
                return new List<string>();
            DbModelCore cx = new DbModelCore();
            try
            {
                // This search sorts by code ascending rather than by id, so results come out in
                // code order; for example, term "A1" with size 3 returns the first three codes
                // that begin with "A1". Distinct runs after Take, on the page already fetched.
                var list = cx.BASEPlaces.Select(x => new { x.id, x.code }).OrderBy(x => x.code).Where(x => x.code.StartsWith(term)).Skip(0).Take(size).ToList();
                return list.Select(x => x.code).Distinct().ToList(); 
            }
            catch (Exception e)
            {
                msg = e.Message;
                LogTextHelper.WriteLog(Properties.Resources.LogDir, this.ToString(), "GetCodes", e.Message);
                return new List<string>();
            }
            finally
            {
                if (cx != null)
                    cx.Dispose();
            }
        }

        /// <summary>
        /// 获取所有空库位与出库口和入库口
        /// </summary>
        /// <returns></returns>
        public List<PlaceViewEntity> GetEmptyAndInOutGate()
        {
            using (DbModelCore cx = new DbModelCore())
            {
                try
                {
                    List<PlaceViewEntity> placelst = new List<PlaceViewEntity>();
                    // Places whose type name is one of the two gate names are returned whatever
                    // their status. Places of type 普通库位 are returned only while their status is
                    // 空库位.
                    List<BASEPlaceView> lst = cx.BASEPlaceViews.Where(x => x.placetypename == "gate11" || x.placetypename == "gate22"
                        || (x.placetypename == EPlaceType.普通库位.ToString() && x.status == (int)EPlaceStatus.空库位
                        && x.placetypename != EPlaceType.不合格缓存位.ToString())).ToList();


                    // Each view row is wrapped in a PlaceViewEntity. If the query fails, the
                    // caller gets an empty list and the error appears only in the log.
                    lst.ForEach(x => placelst.Add(new PlaceViewEntity(x)));

                    return placelst;
                }
                catch (Exception e)
                {
                    LogTextHelper.WriteLog(Properties.Resources.LogDir, this.ToString(), "GetEmptyAndInOutGate", e.Message);
                    return new List<PlaceViewEntity>();
                }
            }
        }


        /// <summary>
        /// 重置库位
        /// </summary>
        /// <returns></returns>
        public int PlaceReset(List<int> ids,out string msg)
        {
            msg = "";
            DbModelCore cx = new DbModelCore();
            try
            {
                List<BASEPlace> lst = cx.BASEPlaces.Where(x => ids.Contains(x.id)).ToList();
                // Each matched place is set to 空库位, 不锁定 and isexecute 0. Ordinary places reset
                // this way meet the status condition in GetEmptyAndInOutGate again.
                lst.ForEach(x => { x.status = (int)EPlaceStatus.空库位; x.islock = (int)EIsLocked.不锁定; x.isexecute = 0; });
                // The result is the count SaveChanges reports for written entries, not the number
                // of ids passed. A result of 0 can mean either that nothing matched or that the
                // call failed; only msg tells these apart.
                return cx.SaveChanges();
            }
            catch (Exception ex)
            {
                msg = "更新失败";
                LogTextHelper.WriteLog(Properties.Resources.LogDir, this.ToString(), "PlaceReset", ex.Message);
                return 0; 
            }
            finally
            {
                if (cx != null)
                    cx.Dispose();
            }
        }
        /// <summary>
        /// 解锁库位
        /// </summary>
        /// <param name="ids"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        public int PlaceUnLock(List<int> ids, out string msg)
        {
            msg = "";
            DbModelCore cx = new DbModelCore();
            try
            {
                // A null ids throws inside the try, so the method returns 0 with the generic
                // message in msg.
                List<BASEPlace> lst = cx.BASEPlaces.Where(x => ids.Contains(x.id)).ToList();
                lst.ForEach(x => { x.islock = (int)EIsLocked.不锁定; x.isexecute = 0; });
                return cx.SaveChanges();
            }
            catch (Exception ex)
            {
                msg = "更新失败";
                LogTextHelper.WriteLog(Properties.Resources.LogDir, this.ToString(), "PlaceReset", ex.Message);
                return 0;
            }
            finally
            {
                if (cx != null)
                    cx.Dispose();
            }
        }
        /// <summary>
        /// 锁定库位
        /// </summary>
        /// <param name="ids"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        public int PlaceLock(List<int> ids, out string msg)
        {
            msg = "";
            DbModelCore cx = new DbModelCore();
            try
            {
                List<BASEPlace> lst = cx.BASEPlaces.Where(x => ids.Contains(x.id)).ToList();
                // Only islock is changed; status and isexecute keep their current values.
                lst.ForEach(x => { x.islock = (int)EIsLocked.锁定; });
                return cx.SaveChanges();
            }
            catch (Exception ex)
            {
                msg = "更新失败";
                LogTextHelper.WriteLog(Properties.Resources.LogDir, this.ToString(), "库位锁定", ex.Message);
                return 0;
            }
            finally
            {
                if (cx != null)
                    cx.Dispose();
            }
        }
    }
}
