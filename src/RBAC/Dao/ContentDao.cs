/*
 * Supplies one shared data-access object for RBACContent rows, giving the CommonDao base the
 * ContentEntity table name, column lookup and conversions between row and entity.
 */
using tallaViaCommon.Common.Dao;
using evteRia.RBAC.Entity;
using evteRia.ORM;

using System.Collections.Generic;
using System.Linq;

namespace evteRia.RBAC.Dao
{
    public class ContentDao : CommonDao<ContentEntity, RBACContent>
    {
        /// <summary>
        /// Private so the single instance from GetInstance is the only ContentDao that outside code
        /// can reach.
        /// </summary>
        private ContentDao()
        {
        }

        private static object Lock = new object();
        private static ContentDao Instance = null;

        public static ContentDao GetInstance()
        {
            if (Instance == null)
            {
                lock (Lock)
                {
                    // The inner null test under the lock stops a second thread from building
                    // another ContentDao after the first already has.
                    if (Instance == null)
                    {
                        Instance = new ContentDao();
                    }
                }
            }
            return Instance;
        }

        protected override string GetColumnName(string name)
        {
            return ContentEntity.GetColumnName(name);
        }

        protected override string GetTableName()
        {
            return ContentEntity.GetTableName();
        }

        protected override ContentEntity ToEntity(RBACContent content)
        {
            return new ContentEntity(content);
        }

        protected override RBACContent ToOrm(ContentEntity content)
        {
            return content.ToOrm();
        }

        protected override List<string> GetColumnNames()
        {
            // Returns a fresh copy of the key list on every call.
            return ContentEntity.GetColumnMap().Keys.ToList();
        }
    }
}
