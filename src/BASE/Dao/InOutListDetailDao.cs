/*
 * Holds one shared data-access object for BASEInOutListDetail rows and routes the CommonDao base's
 * table, column and conversion hooks to InOutListDetailEntity.
 */
using tallaViaCommon.Common.Dao;
using evteRia.BASE.Entity;
using evteRia.ORM;

using System.Collections.Generic;
using System.Linq;

namespace evteRia.BASE.Dao
{
    public class InOutListDetailDao : CommonDao<InOutListDetailEntity, BASEInOutListDetail>
    {
        private InOutListDetailDao()
        {
        }

        private static object Lock = new object();
        private static InOutListDetailDao Instance = null;

        public static InOutListDetailDao GetInstance()
        {
            // After the first successful call the instance is non-null, so later calls return it
            // here without locking.
            if (Instance == null)
            {
                lock (Lock)
                {
                    // Rechecked under the lock since another thread may have created the instance
                    // while this one waited; without it a second object would be built.
                    if (Instance == null)
                    {
                        Instance = new InOutListDetailDao();
                    }
                }
            }
            return Instance;
        }

        protected override string GetColumnName(string name)
        {
            return InOutListDetailEntity.GetColumnName(name);
        }

        protected override string GetTableName()
        {
            return InOutListDetailEntity.GetTableName();
        }

        protected override InOutListDetailEntity ToEntity(BASEInOutListDetail detail)
        {
            // Each row read becomes a new entity object built by the entity's own constructor.
            return new InOutListDetailEntity(detail);
        }

        protected override BASEInOutListDetail ToOrm(InOutListDetailEntity detail)
        {
            return detail.ToOrm();
        }

        protected override List<string> GetColumnNames()
        {
            return InOutListDetailEntity.GetColumnMap().Keys.ToList();
        }
    }
}
