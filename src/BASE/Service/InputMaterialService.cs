/*
 * Provides the shared input material service over InputMaterialDao. It adds two methods that use
 * the database context directly: a lookup of materials by code and a delete of every input
 * material. Both log any exception and return a failure value instead of throwing.
 */
using tallaViaCommon.Common.Service;
using tallaViaCommon.Utils;
using evteRia.BASE.Dao;
using evteRia.BASE.Entity;
using evteRia.ORM;
using System;
using System.Collections.Generic;
using System.Linq;

namespace evteRia.BASE.Service
{
    public class InputMaterialService : CommonService<InputMaterialEntity, BASEInputMaterial, DbModelCore>
    {
        #region 单例模式
        private static object Lock = new object();
        private static InputMaterialService Instance = null;
        private InputMaterialService() : base(Dao.InputMaterialDao.GetInstance())
        {
        }

        public static InputMaterialService GetInstance()
        {
            if (Instance == null)
            {
                lock (Lock)
                {
                    if (Instance == null)
                    {
                        Instance = new InputMaterialService();
                    }
                }
            }

            return Instance;
        }
        #endregion

        /// <summary>
        /// 获取指定料号的ids
        /// </summary>
        /// <param name="codes"></param>
        public List<BASEMaterial> GetIds(List<string> codes)
        {
            using (DbModelCore m = new DbModelCore())
            {
                string msg = "";
                try
                {
                    // Returns whole BASEMaterial entities whose code is in codes. Codes with no
                    // match are simply absent, and null means the query failed.
                    return m.BASEMaterials.Where(x => codes.Contains(x.code)).ToList();
                }
                catch (Exception ex)
                {
                    msg = ex.Message;
                    LogTextHelper.WriteLog(Properties.Resources.LogDir, this.ToString(), "GetIds", ex.Message);
                    return null;
                }
            }
        }

        /// <summary>
        /// 删除所有物料
        /// </summary>
        /// <returns></returns>
        public int DeleteAll()
        {
            using (DbModelCore m = new DbModelCore())
            {
                string msg = "";
                try
                {
                    // Every row is loaded into memory and removed through the context as one
                    // tracked delete per row.
                    List<BASEInputMaterial> inputMaterials = m.BASEInputMaterials.Where(x => x.id != 0).ToList();
                    if (inputMaterials.Count > 0)
                    {
                        m.BASEInputMaterials.RemoveRange(inputMaterials);
                        m.SaveChanges();

                        // The result is 1 when rows were deleted, 0 when there were none, and -1
                        // after a logged exception; the row count itself is not returned.
                        return 1;
                    }
                    else
                    {
                        return 0;
                    }
                }
                catch (Exception ex)
                {
                    msg = ex.Message;
                    LogTextHelper.WriteLog(Properties.Resources.LogDir, this.ToString(), "DeleteAll", ex.Message);
                    return -1;
                }
            }

        }
    }
}
