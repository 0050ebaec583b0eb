/*
 * Exposes a single shared data-access object for BASEInOutList rows, letting the generic CommonDao
 * base work through InOutListEntity for its table name, column names and conversions between rows
 * and entities.
 */
using tallaViaCommon.Common.Dao;
using evteRia.BASE.Entity;
using evteRia.ORM;

using System.Collections.Generic;
using System.Linq;

namespace evteRia.BASE.Dao
{
    public class InOutListDao : CommonDao<InOutListEntity, BASEInOutList>
    {
        private InOutListDao()
        {
        }

        /// <summary>
        /// Shared by every call to GetInstance; holding it lets only one thread at a time run the
        /// creation check.
        /// </summary>
        private static object Lock = new object();
        private static InOutListDao Instance = null;

        public static InOutListDao GetInstance()
        {
            if (Instance == null)
            {
                lock (Lock)
                {
                    if (Instance == null)
                    {
                        Instance = new InOutListDao();
                    }
                }
            }
            return Instance;
        }

        protected override string GetColumnName(string name)
        {
            return InOutListEntity.GetColumnName(name);
        }

        protected override string GetTableName()
        {
            return InOutListEntity.GetTableName();
        }

        protected override InOutListEntity ToEntity(BASEInOutList list)
        {
            return new InOutListEntity(list);
        }

        protected override BASEInOutList ToOrm(InOutListEntity list)
        {
            return list.ToOrm();
        }

        protected override List<string> GetColumnNames()
        {
            // ToList builds a fresh list on each call, so changes a caller makes to it do not
            // reach the entity's column map.
            return InOutListEntity.GetColumnMap().Keys.ToList();
        }
    }
}
