/*
 * Provides one shared data-access object for BASEMaterialVoidLabel rows, wiring the CommonDao base
 * to MaterialVoidLabelEntity for table name, column lookup and conversions between the ORM row and
 * the entity.
 */
using tallaViaCommon.Common.Dao;
using evteRia.BASE.Entity;
using evteRia.ORM;

using System.Collections.Generic;
using System.Linq;

namespace evteRia.BASE.Dao
{
    public class MaterialVoidLabelDao : CommonDao<MaterialVoidLabelEntity, BASEMaterialVoidLabel>
    {
        /// <summary>
        /// Private so GetInstance alone decides when the single MaterialVoidLabelDao is built.
        /// </summary>
        private MaterialVoidLabelDao()
        {
        }

        private static object Lock = new object();
        private static MaterialVoidLabelDao Instance = null;

        public static MaterialVoidLabelDao GetInstance()
        {
            if (Instance == null)
            {
                lock (Lock)
                {
                    if (Instance == null)
                    {
                        // Runs at most once, on the first call that finds Instance still null
                        // inside the lock.
                        Instance = new MaterialVoidLabelDao();
                    }
                }
            }
            return Instance;
        }

        protected override string GetColumnName(string name)
        {
            return MaterialVoidLabelEntity.GetColumnName(name);
        }

        protected override string GetTableName()
        {
            return MaterialVoidLabelEntity.GetTableName();
        }

        protected override MaterialVoidLabelEntity ToEntity(BASEMaterialVoidLabel label)
        {
            return new MaterialVoidLabelEntity(label);
        }

        protected override BASEMaterialVoidLabel ToOrm(MaterialVoidLabelEntity label)
        {
            // The entity turns itself back into a BASEMaterialVoidLabel; a null label throws
            // NullReferenceException at this call.
            return label.ToOrm();
        }

        protected override List<string> GetColumnNames()
        {
            return MaterialVoidLabelEntity.GetColumnMap().Keys.ToList();
        }
    }
}
