/*
 * Updates the check position and check material of a single plan detail row. The service is one
 * lazily created shared instance built over PlanMaterialPlaceDao.
 */
using tallaViaCommon.Common.Dao;
using tallaViaCommon.Common.Entity;
using tallaViaCommon.Common.Service;
using tallaViaCommon.Utils;
using evteRia.Check.Dao;
using evteRia.Check.Entity;
using evteRia.DEV.Dao;
using evteRia.DEV.Entity;
using evteRia.ORM;
using System;
using System.Linq;

namespace evteRia.Check.Service
{
    public class PlanMaterialPlaceService : CommonService<PlanMaterialPlaceEntity, CheckPlanMaterialPlace, DbModelCore>
    {
        private static readonly object Lock = new object();
        private static PlanMaterialPlaceService Instance = null;
        private PlanMaterialPlaceService() : base(PlanMaterialPlaceDao.GetInstance())
        {
        }

        /// <summary>
        /// Uses double-checked locking. The outer test skips the lock once the instance exists, and
        /// the inner test stops two threads that both passed the outer test from each creating an
        /// instance.
        /// </summary>
        public static PlanMaterialPlaceService GetInstance()
        {
            if (Instance == null)
            {
                lock (Lock)
                {
                    if (Instance == null)
                    {
                        Instance = new PlanMaterialPlaceService();
                    }
                }
            }
            return Instance;
        }

        /// <summary>
        /// Returns 1 after saving. It returns -1 with msg set when no row has pm.Id or when any
        /// step throws. Only checkmaterialid and checkplaceid are overwritten, and other columns
        /// keep their stored values.
        /// </summary>
        public int UpdatePlan(PlanMaterialPlaceEntity pm, out string msg)
        {
            try
            {
                using (DbModelCore db = new DbModelCore())
                {

                    msg = "";
                    CheckPlanMaterialPlace temp = db.CheckPlanMaterialPlaces.FirstOrDefault(x => x.id == pm.Id);
                    if (temp != null)
                    {
                        temp.checkmaterialid = pm.CheckMaterialId;
                        temp.checkplaceid = pm.CheckPlaceId;
                        // The method reports 1 whatever count SaveChanges returns.
                        db.SaveChanges();
                        return 1;
                    }
                    else
                    {
                        msg = "未找到该盘点明细";
                        return -1;
                    }
                }
            }
            catch (Exception e)
            {
                msg = e.Message;
                return -1;
            }

        }

    }
}
