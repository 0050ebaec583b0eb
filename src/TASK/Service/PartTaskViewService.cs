/*
 * Serves the part-task view rows through the inherited CommonService members over PartTaskViewDao,
 * adding nothing of its own; a single shared instance is created lazily by GetInstance.
 */
using tallaViaCommon.Common.Service;
using evteRia.ORM;
using evteRia.TASK.Entity;
using evteRia.TASK.Dao;

namespace evteRia.TASK.Service
{
    /// <summary>
    /// 零散任务视图服务
    /// 2020-12-25
    /// </summary>
    public class PartTaskViewService : CommonService<PartTaskViewEntity, TASKPartTaskView, DbModelCore>
    {
        private static object Lock = new object();
        private static PartTaskViewService Instance = null;

        private PartTaskViewService()
            : base(PartTaskViewDao.GetInstance())
        {
        }

        public static PartTaskViewService GetInstance()
        {
            if (Instance == null)
            {
                lock (Lock)
                {
                    // The second check inside the lock stops a thread that waited from replacing
                    // the instance another thread already built.
                    if (Instance == null)
                    {
                        Instance = new PartTaskViewService();
                    }
                }
            }
            return Instance;
        }
    }
}
