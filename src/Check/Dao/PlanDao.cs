/*
 * Maps between PlanEntity and the CheckPlan ORM type for the CommonDao base by forwarding the
 * table name, the column names and both conversions to PlanEntity's static helpers and
 * constructor. A single instance is created lazily and shared through GetInstance.
 */
using tallaViaCommon.Common.Dao;
using evteRia.Check.Entity;
using evteRia.ORM;
using System.Collections.Generic;
using System.Linq;

namespace evteRia.Check.Dao
{
    public class PlanDao : CommonDao<PlanEntity, CheckPlan>
    {
        #region 构造函数
        private PlanDao() : base() { }

        private static object Lock = new object();
        private static PlanDao Instance = null;

        public static PlanDao GetInstance()
        {
            if (Instance == null)
            {
                lock (Lock)
                {
                    if (Instance == null)
                    {
                        Instance = new PlanDao();
                    }
                }
            }

            return Instance;
        }
        #endregion

        /// <summary>
        /// Unmapped names come back unchanged from PlanEntity.GetColumnName, so a property name
        /// with no map entry is used as the column name.
        /// </summary>
        protected override string GetColumnName(string name)
        {
            return PlanEntity.GetColumnName(name);
        }

        protected override string GetTableName()
        {
            return PlanEntity.GetTableName();
        }

        protected override PlanEntity ToEntity(CheckPlan s)
        {
            return new PlanEntity(s);
        }

        protected override CheckPlan ToOrm(PlanEntity t)
        {
            return t.ToOrm();
        }

        protected override List<string> GetColumnNames()
        {
            return PlanEntity.GetColumnMap().Keys.ToList();
        }
    }
}
