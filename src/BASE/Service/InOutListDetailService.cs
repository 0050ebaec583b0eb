/*
 * Exposes one shared service object for in/out list detail records, created on first use over the
 * InOutListDetailDao instance passed to the CommonService base; the class adds no members of its
 * own.
 */
using tallaViaCommon.Common.Service;
using evteRia.BASE.Entity;
using evteRia.ORM;

namespace evteRia.BASE.Service
{
    public class InOutListDetailService : CommonService<InOutListDetailEntity, BASEInOutListDetail, DbModelCore>
    {
        #region 单例模式
        private static object Lock = new object();
        private static InOutListDetailService Instance = null;
        private InOutListDetailService() : base(Dao.InOutListDetailDao.GetInstance())
        {
        }

        public static InOutListDetailService GetInstance()
        {
            if (Instance == null)
            {
                lock (Lock)
                {
                    // The second null check inside the lock stops two threads that both saw null
                    // from each building an instance.
                    if (Instance == null)
                    {
                        Instance = new InOutListDetailService();
                    }
                }
            }

            return Instance;
        }
        #endregion
    }
}
