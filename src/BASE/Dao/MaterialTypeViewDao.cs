/*
 * Hands out one shared data-access object for BASEMaterialTypeView rows, giving the CommonDao base
 * the MaterialTypeViewEntity table name, column names and the conversions between view rows and
 * entities.
 */
using tallaViaCommon.Common.Dao;
using evteRia.BASE.Entity;
using evteRia.ORM;

using System.Collections.Generic;
using System.Linq;

namespace evteRia.BASE.Dao
{
    public class MaterialTypeViewDao : CommonDao<MaterialTypeViewEntity, BASEMaterialTypeView>
    {
        private MaterialTypeViewDao()
        {
        }

        /// <summary>
        /// A dedicated lock object, private to the class, so no outside code can lock on it and
        /// hold up creation.
        /// </summary>
        private static object Lock = new object();
        private static MaterialTypeViewDao Instance = null;

        public static MaterialTypeViewDao GetInstance()
        {
            if (Instance == null)
            {
                lock (Lock)
                {
                    if (Instance == null)
                    {
                        Instance = new MaterialTypeViewDao();
                    }
                }
            }
            return Instance;
        }

        protected override string GetColumnName(string name)
        {
            return MaterialTypeViewEntity.GetColumnName(name);
        }

        protected override string GetTableName()
        {
            return MaterialTypeViewEntity.GetTableName();
        }

        protected override MaterialTypeViewEntity ToEntity(BASEMaterialTypeView type)
        {
            return new MaterialTypeViewEntity(type);
        }

        protected override BASEMaterialTypeView ToOrm(MaterialTypeViewEntity type)
        {
            return type.ToOrm();
        }

        protected override List<string> GetColumnNames()
        {
            // The column list is the map's keys copied into a new list; editing it leaves
            // MaterialTypeViewEntity's map as it was.
            return MaterialTypeViewEntity.GetColumnMap().Keys.ToList();
        }
    }
}
