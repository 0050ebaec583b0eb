/*
 * Provides the shared material type service over MaterialTypeDao. It adds ChangeStatus, which
 * gives BASEMaterial rows chosen by id one status value and saves them all in one SaveChanges.
 */
using tallaViaCommon.Common.Service;
using tallaViaCommon.Utils;
using evteRia.BASE.Entity;
using evteRia.ORM;
using System;
using System.Collections.Generic;
using System.Linq;

namespace evteRia.BASE.Service
{
    public class MaterialTypeService : CommonService<MaterialTypeEntity, BASEMaterialType, DbModelCore>
    {
        #region 单例模式
        private static object Lock = new object();
        private static MaterialTypeService Instance = null;
        private MaterialTypeService() : base(Dao.MaterialTypeDao.GetInstance())
        {
        }

        public static MaterialTypeService GetInstance()
        {
            if (Instance == null)
            {
                lock (Lock)
                {
                    if (Instance == null)
                    {
                        Instance = new MaterialTypeService();
                    }
                }
            }

            return Instance;
        }
        #endregion

        /// <summary>
        /// 更改物料状态
        /// </summary>
        /// <param name="ids"></param>
        /// <param name="status"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        public int ChangeStatus(List<int> ids, int status, out string msg)
        {
            msg = "";
            using (DbModelCore m = new DbModelCore())
            {
                try
                {
                    // Ids with no row are ignored, and a repeated id matches its row once, e.g.
                    // ids {3, 3, 99} with only 3 present updates one material.
                    List<BASEMaterial> materials = m.BASEMaterials.Where(x => ids.Contains(x.id)).ToList();
                    foreach (BASEMaterial material in materials)
                    {
                        material.status = status;
                    }

                    m.SaveChanges();

                    // Counts the rows matched, not the rows SaveChanges reported written; -1 with
                    // msg set means an exception was logged.
                    return materials.Count;
                }
                catch (Exception ex)
                {
                    msg = ex.Message;
                    LogTextHelper.WriteLog(Properties.Resources.LogDir, this.ToString(), "ChangeStatus", ex.Message);
                    return -1;
                }
            }
        }
    }
}
