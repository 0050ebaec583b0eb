/*
 * Creates a check plan together with its detail rows in one save, through a lazily created shared
 * service instance over PlanDao.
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
using System.Collections.Generic;

namespace evteRia.Check.Service
{
    public class PlanService : CommonService<PlanEntity, CheckPlan, DbModelCore>
    {
        private static readonly object Lock = new object();
        private static PlanService Instance = null;
        private PlanService() : base(PlanDao.GetInstance())
        {
        }

        public static PlanService GetInstance()
        {
            if (Instance == null)
            {
                lock (Lock)
                {
                    if (Instance == null)
                    {
                        Instance = new PlanService();
                    }
                }
            }
            return Instance;
        }


        /// <summary>
        /// Each detail entity in cp.PlanMaterialPlace is converted to its ORM form and attached to
        /// the plan's CheckPlanMaterialPlaces collection, so adding the plan alone also queues the
        /// details for insert. Returns what SaveChanges returns. Any exception, including one from
        /// a null detail list, yields -1 with msg set to the exception message.
        /// </summary>
        public int CreateCheckPlanAndDetial(PlanEntity cp,out string msg)
        {

            try
            {
                using (DbModelCore db = new DbModelCore())
                {

                    msg = "";
                    List<CheckPlanMaterialPlace> pmplst = new List<CheckPlanMaterialPlace>();
                    cp.PlanMaterialPlace.ForEach(
                        x => {
                            pmplst.Add(x.ToOrm());
                        }
                        );

                    CheckPlan plan = new CheckPlan();
                    plan =  cp.ToOrm();
                    plan.CheckPlanMaterialPlaces = pmplst;

                    db.CheckPlans.Add(plan);

                   // One call writes the plan and all its details. For a plan with three details
                   // it reports four written rows.
                   return db.SaveChanges();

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
