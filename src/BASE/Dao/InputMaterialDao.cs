/*
 * Offers one shared data-access object for BASEInputMaterial rows and supplies the CommonDao base
 * with the InputMaterialEntity table name, column lookup and conversions in both directions.
 */
using tallaViaCommon.Common.Dao;
using evteRia.BASE.Entity;
using evteRia.ORM;

using System.Collections.Generic;
using System.Linq;

namespace evteRia.BASE.Dao
{
    public class InputMaterialDao : CommonDao<InputMaterialEntity, BASEInputMaterial>
    {
        private InputMaterialDao()
        {
        }

        private static object Lock = new object();
        /// <summary>
        /// Starts null and is set once by GetInstance; every later call returns this same object.
        /// </summary>
        private static InputMaterialDao Instance = null;

        public static InputMaterialDao GetInstance()
        {
            if (Instance == null)
            {
                lock (Lock)
                {
                    // Second null test under the lock: of two threads that both passed the outer
                    // test, only the first creates the object and the second reuses it.
                    if (Instance == null)
                    {
                        Instance = new InputMaterialDao();
                    }
                }
            }
            return Instance;
        }

        protected override string GetColumnName(string name)
        {
            return InputMaterialEntity.GetColumnName(name);
        }

        protected override string GetTableName()
        {
            return InputMaterialEntity.GetTableName();
        }

        protected override InputMaterialEntity ToEntity(BASEInputMaterial material)
        {
            return new InputMaterialEntity(material);
        }

        protected override BASEInputMaterial ToOrm(InputMaterialEntity material)
        {
            return material.ToOrm();
        }

        protected override List<string> GetColumnNames()
        {
            return InputMaterialEntity.GetColumnMap().Keys.ToList();
        }
    }
}
