/*
 * Provides one shared data-access object for BASEInOutListDetailView rows, pointing the CommonDao
 * base at InOutListDetailViewEntity for its table name, column mapping and conversions between
 * rows and entities.
 */
using tallaViaCommon.Common.Dao;
using evteRia.BASE.Entity;
using evteRia.ORM;

using System.Collections.Generic;
using System.Linq;

namespace evteRia.BASE.Dao
{
    public class InOutListDetailViewDao : CommonDao<InOutListDetailViewEntity, BASEInOutListDetailView>
    {
        /// <summary>
        /// Private, so new InOutListDetailViewDao() compiles only inside this class and GetInstance
        /// controls how many exist.
        /// </summary>
        private InOutListDetailViewDao()
        {
        }

        private static object Lock = new object();
        private static InOutListDetailViewDao Instance = null;

        public static InOutListDetailViewDao GetInstance()
        {
            if (Instance == null)
            {
                // Taken only while Instance is still null, so the lock cost is paid on the first
                // calls alone.
                lock (Lock)
                {
                    if (Instance == null)
                    {
                        Instance = new InOutListDetailViewDao();
                    }
                }
            }
            return Instance;
        }

        protected override string GetColumnName(string name)
        {
            return InOutListDetailViewEntity.GetColumnName(name);
        }

        protected override string GetTableName()
        {
            return InOutListDetailViewEntity.GetTableName();
        }

        protected override InOutListDetailViewEntity ToEntity(BASEInOutListDetailView detail)
        {
            return new InOutListDetailViewEntity(detail);
        }

        protected override BASEInOutListDetailView ToOrm(InOutListDetailViewEntity detail)
        {
            // Conversion back to the ORM type is left to the entity; a null entity throws
            // NullReferenceException at this call.
            return detail.ToOrm();
        }

        protected override List<string> GetColumnNames()
        {
            return InOutListDetailViewEntity.GetColumnMap().Keys.ToList();
        }
    }
}
