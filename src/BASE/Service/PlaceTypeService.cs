/*
 * Provides a single, lazily created service for place type rows that overrides both the single and
 * the batch Delete of the inherited CommonService. The batch overload removes the matched rows
 * through its own DbModelCore. It reports validation errors and other failures through msg instead
 * of throwing.
 */
using tallaViaCommon.Common.Dao;
using evteRia.BASE.Dao;
using evteRia.BASE.Entity;
using evteRia.ORM;
using System;
using System.Collections.Generic;
using System.Linq;
using tallaViaCommon.Utils;
using System.Data.Entity.Validation;

namespace evteRia.BASE.Service
{
    public class PlaceTypeService : tallaViaCommon.Common.Service.CommonService<PlaceTypeEntity, BASEPlaceType, DbModelCore>
    {
        private static object Lock = new object();
        private static PlaceTypeService Instance = null;

        private PlaceTypeService() : base(PlaceTypeDao.GetInstance()){ }

        /// <summary>
        /// 实例化对象 线程安全
        /// </summary>
        /// <returns></returns>
        public static PlaceTypeService GetInstance()
        {
            if (Instance == null)
            {
                lock (Lock)
                {
                    if (Instance == null)
                    {
                        Instance = new PlaceTypeService();
                    }
                }
            }
            return Instance;
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="id"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        public override int Delete(int id, out string msg)
        {
            // The count returned by the batch overload is ignored, and success is judged by msg
            // alone. An id with no matching row therefore still returns the id, and any failure
            // returns -1.
            Delete(new List<int>() { id }, out msg);
            return string.IsNullOrEmpty(msg) ? id : -1;
        }

        /// <summary>
        /// 批量删除库位类型
        /// </summary>
        /// <param name="ids"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        public override int Delete(List<int> ids, out string msg)
        {
            msg = "";
            DbModelCore cx = new DbModelCore();
            try
            {
                List<BASEPlaceType> nodes = cx.BASEPlaceTypes.Where(x => ids.Contains(x.id)).ToList();
                foreach (BASEPlaceType node in nodes)
                {
                    // All removals are written by one SaveChanges call, which Entity Framework
                    // runs in a transaction, so if the save fails none of the deletions is kept.
                    cx.BASEPlaceTypes.Remove(node);
                }
                cx.SaveChanges();
                return nodes.Count;
            }
            catch (DbEntityValidationException validateException)
            {
                // Every property error of every failing entity is collected into one
                // comma-separated message; for example, two errors become "first, second".
                IEnumerable<string> msgs = validateException.EntityValidationErrors.SelectMany(validationResult => validationResult.ValidationErrors).Select(m=>m.ErrorMessage);
                msg = string.Join(", ", msgs);
                LogTextHelper.WriteLog(Properties.Resources.LogDir, this.ToString(), "Delete", msg);
                return 0;
            }
            catch (Exception e)
            {
                msg = e.Message;
                LogTextHelper.WriteLog(Properties.Resources.LogDir, this.ToString(), "Delete", e.Message);
                // Both failure paths return 0, the same value as an empty match, so callers must
                // check msg to tell a failure from no rows deleted.
                return 0;
            }
            finally
            {
                if (cx != null)
                    cx.Dispose();
            }
        }
    }
}
