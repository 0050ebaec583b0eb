/*
 * Gives access to main-task view rows through the shared CommonService base, built on
 * MainTaskViewDao, with one lazily created instance.
 */
using tallaViaCommon.Common.Service;
using evteRia.ORM;
using evteRia.TASK.Dao;
using evteRia.TASK.Entity;
using System;
using System.Linq.Expressions;

namespace evteRia.TASK.Service
{
    public class MainTaskViewService : CommonService<MainTaskViewEntity, TASKMainTaskView,
           DbModelCore>
    {
        private static Object Lock = new Object();
       

        


        private static MainTaskViewService Instance = null;

        private MainTaskViewService()
            : base(MainTaskViewDao.GetInstance())
        {
        }

        /// <summary>
        /// Uses the same double-checked locking as MainTaskService: Lock is taken only while
        /// Instance is still null, and the inner test prevents a second construction.
        /// </summary>
        public static MainTaskViewService GetInstance()
        {
            if (Instance == null)
            {
                lock (Lock)
                {
                    if (Instance == null)
                    {
                        Instance = new MainTaskViewService();
                    }
                }
            }
            return Instance;
        }
    }
}
