/*
 * Serves PlanViewEntity objects backed by the CheckPlanView ORM type, following the same pattern
 * as the other Check DAOs: every table, column and conversion override forwards to PlanViewEntity,
 * and GetInstance returns one shared instance.
 */
using tallaViaCommon.Common.Dao;
using evteRia.Check.Entity;
using evteRia.ORM;
using System.Collections.Generic;
using System.Linq;
namespace evteRia.Check.Dao
{
    public class PlanViewDao : CommonDao<PlanViewEntity, CheckPlanView>
    {
        #region 构造函数
        private PlanViewDao() : base() { }

        private static object Lock = new object();
        private static PlanViewDao Instance = null;

        public static PlanViewDao GetInstance()
        {
            // The outer check avoids locking on every call; the inner one, under Lock, lets only
            // the first thread that sees null construct the DAO.
            if (Instance == null)
            {
                lock (Lock)
                {
                    if (Instance == null)
                    {
                        Instance = new PlanViewDao();
                    }
                }
            }

            return Instance;
        }
        #endregion

        protected override string GetColumnName(string name)
        {
            return PlanViewEntity.GetColumnName(name);
        }

        protected override string GetTableName()
        {
            return PlanViewEntity.GetTableName();
        }

        protected override PlanViewEntity ToEntity(CheckPlanView s)
        {
            return new PlanViewEntity(s);
        }

        protected override CheckPlanView ToOrm(PlanViewEntity t)
        {
            return t.ToOrm();
        }

        protected override List<string> GetColumnNames()
        {
            return PlanViewEntity.GetColumnMap().Keys.ToList();
        }
    }
}
