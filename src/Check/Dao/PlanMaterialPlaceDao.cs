/*
 * Connects the CommonDao base to the CheckPlanMaterialPlace table by delegating each override to
 * PlanMaterialPlaceEntity, which owns the column map and table name; conversions go through the
 * entity's constructor and its ToOrm. The DAO is a lazily created singleton.
 */
using tallaViaCommon.Common.Dao;
using evteRia.Check.Entity;
using evteRia.ORM;
using System.Collections.Generic;
using System.Linq;

namespace evteRia.Check.Dao
{
    public class PlanMaterialPlaceDao : CommonDao<PlanMaterialPlaceEntity, CheckPlanMaterialPlace>
    {
        #region 构造函数
        private PlanMaterialPlaceDao() : base() { }

        private static object Lock = new object();
        private static PlanMaterialPlaceDao Instance = null;

        public static PlanMaterialPlaceDao GetInstance()
        {
            if (Instance == null)
            {
                lock (Lock)
                {
                    if (Instance == null)
                    {
                        Instance = new PlanMaterialPlaceDao();
                    }
                }
            }

            return Instance;
        }
        #endregion

        
        /// <summary>
        /// For example "PlanId" becomes "planid", while a name missing from the map, such as "Foo",
        /// is returned as "Foo".
        /// </summary>
        protected override string GetColumnName(string name)
        {
            return PlanMaterialPlaceEntity.GetColumnName(name);
        }

        protected override string GetTableName()
        {
            return PlanMaterialPlaceEntity.GetTableName();
        }

        protected override PlanMaterialPlaceEntity ToEntity(CheckPlanMaterialPlace s)
        {
            return new PlanMaterialPlaceEntity(s);
        }

        protected override CheckPlanMaterialPlace ToOrm(PlanMaterialPlaceEntity t)
        {
            return t.ToOrm();
        }

        /// <summary>
        /// The map's keys are the entity property names, not the lowercase column names, so this
        /// list holds property names.
        /// </summary>
        protected override List<string> GetColumnNames()
        {
            return PlanMaterialPlaceEntity.GetColumnMap().Keys.ToList();
        }

    }
}
