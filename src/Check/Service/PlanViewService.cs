/*
 * Reads rows of the CheckPlanView view by plan number and marks plans in the CheckPlan table. Each
 * call uses its own short-lived database context. The service is a lazily created shared instance
 * over PlanViewDao.
 */
using tallaViaCommon.Common.Service;
using tallaViaCommon.Utils;
using evteRia.Check.Dao;
using evteRia.Check.Entity;
using evteRia.DEV.Entity;
using evteRia.ORM;
using System;
using System.Collections.Generic;
using System.Linq;

namespace evteRia.Check.Service
{
    public class PlanViewService : CommonService<PlanViewEntity, CheckPlanView, DbModelCore>
    {
        private static readonly object Lock = new object();
        private static PlanViewService Instance = null;
        private PlanViewService() : base(PlanViewDao.GetInstance())
        {
        }

        public static PlanViewService GetInstance()
        {
            if (Instance == null)
            {
                lock (Lock)
                {
                    if (Instance == null)
                    {
                        Instance = new PlanViewService();
                    }
                }
            }
            return Instance;
        }

        /// <summary>
        /// 由盘点单编号查询对应放置位置的铁板
        /// </summary>
        /// <param name="planno"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        public List<PlanViewEntity> GetPlaceMaterialByPlanNo(string planno, out string msg)
        {
            // The context is created outside the try, so only failures in the query and conversion
            // are turned into msg and a null return.
            using (DbModelCore db = new DbModelCore())
            {
                try
                {

                    msg = "";
                    List<PlanViewEntity> plans = new List<PlanViewEntity>();
                    // Matches planno exactly. When no rows match, the result is an empty list, not
                    // null.
                    List<CheckPlanView> pl = db.CheckPlanViews.Where(x => x.planno == planno).ToList();
                    pl.ForEach(x => plans.Add(new PlanViewEntity(x)));

                    return plans;
                }
                catch (Exception e)
                {
                    msg = e.Message;
                    return null;
                }
            }
        }

        public List<PlanViewEntity> GetPlan(string planno)
        {

            using (DbModelCore db = new DbModelCore())
            {
                try
                {
                    // Returns one row for each distinct combination of these six columns, so
                    // detail rows of one plan that share those values collapse into a single row.
                    string sql = "select distinct planno,begintime,endtime,updatetime,quantity,planstatus from CheckPlanView";
                    return db.Database.SqlQuery<PlanViewEntity>(sql).ToList();
                }
                catch (Exception e)
                {
                    // On failure the exception text is written to the log and null is returned.
                    LogTextHelper.WriteLine("InOutService", "GetInMaterial", e.ToString());
                    return null;
                }
            }
        }

        public int UpdateByPlanNo(string planno)
        {

            using (DbModelCore db = new DbModelCore())
            {
                try
                {
                    // {0} is sent as a query parameter by ExecuteSqlCommand rather than pasted
                    // into the text. The result is the number of rows changed, which is 0 when no
                    // plan has that number, or -1 after a failure is logged.
                    string sql = "update CheckPlan set status = 2 where planno = {0}";
                    return db.Database.ExecuteSqlCommand(sql, planno);
                }
                catch (Exception e)
                {
                    LogTextHelper.WriteLog(evteRia.Properties.Resources.LogDir, this.ToString(), "UpdateByPlanNo", e.Message);
                    return -1;
                }
            }
        }
    }
}
