/*
 * Provides one shared service for the empty-place view, plus a bulk status change on places.
 * GetInstance creates the instance lazily under a lock. ChangeStatus opens its own DbModelCore
 * context per call, updates the matching BASEPlaces rows, and returns either the row count or -1
 * with an error message.
 */
using tallaViaCommon.Common.Service;
using tallaViaCommon.Utils;
using evteRia.BASE.Dao;
using evteRia.BASE.Entity;
using evteRia.ORM;
using evteRia.Properties;
using System.Collections.Generic;
using System.Linq;

namespace evteRia.BASE.Service
{
    /// <summary>
    /// 空货位视图服务类
    /// </summary>
    public class EmptyPlaceViewService : CommonService<EmptyPlaceViewEntity, BASEEmptyPlaceView, DbModelCore>
    {
        /// <summary>
        /// 锁对象
        /// </summary>
        private static object Lock = new object();

        /// <summary>
        /// 单例对象
        /// </summary>
        private static EmptyPlaceViewService Instance = null;

        /// <summary>
        /// 构造函数
        /// </summary>
        private EmptyPlaceViewService() : base(EmptyPlaceViewDao.GetInstance()) { }

        /// <summary>
        /// 获取单例
        /// </summary>
        /// <returns>EmptyPlaceView服务单例</returns>
        public static EmptyPlaceViewService GetInstance()
        {
            // Double-checked creation. The outer test skips the lock once an instance exists, and
            // the inner test stops two threads that both passed the outer check from each creating
            // an instance.
            if (Instance == null)
            {
                lock (Lock)
                {
                    if (Instance == null)
                    {
                        Instance = new EmptyPlaceViewService();
                    }
                }
            }
            return Instance;
        }

        /// <summary>
        /// 修改货位状态
        /// </summary>
        /// <param name="ids">货位集合</param>
        /// <param name="status">修改后状态</param>
        /// <param name="msg">验证异常信息</param>
        /// <returns></returns>
        public int ChangeStatus(List<int> ids, int status, out string msg)
        {
            msg = "";
            var model = new DbModelCore();
            try
            {
                // Rows are matched by id, so ids with no matching place are skipped and a
                // duplicate id matches its row only once. For ids [3, 5, 5, 9] where only 3 and 5
                // exist, two rows are updated and 2 is returned. An empty list matches nothing and
                // returns 0.
                var items = model.BASEPlaces.Where(x => ids.Contains(x.id)).ToList();
                foreach (var item in items)
                {
                    item.status = status;
                }
                model.SaveChanges();
                return items.Count;
            }
            catch (System.Exception e)
            {
                msg = e.Message;
                LogTextHelper.WriteLog(Resources.LogDir, ToString(), "ChangeStatus", e.Message);
                // A count is never negative, so -1 cannot be mistaken for a successful result, and
                // msg then holds the exception message.
                return -1;
            }
            finally
            {
                if (model != null)
                    model.Dispose();
            }
        }
    }
}
