/*
 * Provides the single shared service for equipment records, built on the generic CommonService
 * with EquipmentDao as its data access object. Save, Update and ChangeStatus each open their own
 * DbModelCore context, write through it and dispose of it before returning, so no tracked state
 * carries over between calls. Failures come back as -1, with a message in the out parameter, and
 * are also written to the log directory named in Resources. QueryByParam hands a fresh context to
 * the DAO and disposes of it once the list is returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using tallaViaCommon.Common.Service;
using tallaViaCommon.Common.Entity;
using evteRia.DEV.Entity;
using evteRia.ORM;
using evteRia.DEV.Dao;
using System.Data.Entity.Validation;
using System.Data.Entity;
using tallaViaCommon.Utils;
using tallaViaCommon.Common.EnumType;
using evteRia.Properties;

namespace evteRia.DEV.Service
{
    /// <summary>
    /// DEVEquipment Service对象
    /// </summary>
    public class EquipmentService:CommonService<EquipmentEntity, DEVEquipment,DbModelCore>
    {
        private EquipmentService() : base(EquipmentDao.GetInstance())
        {
        }
        
        private static readonly object Lock = new object();
        private static EquipmentService Instance = null;
        /// <summary>
        /// Double-checked locking: the outer test skips the lock once the instance exists, and the
        /// inner test stops two threads that both saw null from each creating one.
        /// </summary>
        public static EquipmentService GetInstance()
        {
            if (null == Instance)
            {
                lock (Lock)
                {
                    if (null == Instance)
                    {
                        Instance = new EquipmentService();
                    }
                }
            }

            return Instance;
        }

        public override int Save(EquipmentEntity t, out string msg)
        {
            msg = "";
            using (var model = new DbModelCore())
            {
                try
                {
                    model.DEVEquipments.Add(t.ToOrm());
                    // Returns the number of state entries SaveChanges wrote, not the id of the new
                    // row.
                    return model.SaveChanges();
                }
                catch (DbEntityValidationException ex)
                {
                    // Validation messages from every failing entity are flattened and joined, so
                    // errors "A" and "B" give the msg "A, B".
                    var errorMessages = ex.EntityValidationErrors.SelectMany(validationResult => validationResult.ValidationErrors).Select(m => m.ErrorMessage);
                    msg = string.Join(", ", errorMessages);
                    LogTextHelper.WriteLog(Resources.LogDir, ToString(), "Save", msg);
                    return -1;
                }
                catch (Exception ex)
                {
                    // When the HResult equals the EFUpdateException member of EDbError, msg is
                    // that member's name instead of the exception text.
                    msg = ex.HResult == (int)EDbError.EFUpdateException ? EDbError.EFUpdateException.ToString() : ex.Message;
                    LogTextHelper.WriteLog(Resources.LogDir, ToString(), "Save", msg);
                    return -1;
                }
            }
        }

        public override List<EquipmentEntity> QueryByParam(QueryParam param, out string msg)
        {
            msg = "";
            using (var model = new DbModelCore())
            {
                // The context is disposed of as soon as the DAO returns, so the returned list must
                // already be fully built by then.
                return EquipmentDao.GetInstance().QueryByParam(param, model);
            }
        }

        public override int Update(EquipmentEntity t, out string msg)
        {
            msg = "";
            var model = new DbModelCore();
            try
            {
                // First throws when no row has t.Id; that lands in the general catch and gives -1
                // with the exception message.
                var item = model.DEVEquipments.First(x => x.id == t.Id);
                EntityPropHelper<EquipmentEntity, DEVEquipment>.CopyProp(t, item, EquipmentEntity.GetColumnMap());
                model.SaveChanges();
                // On success this returns the row id, unlike Save, which returns the write count.
                return item.id;
            }
            catch (DbEntityValidationException ex)
            {
                var errorMessages = ex.EntityValidationErrors.SelectMany(validationResult => validationResult.ValidationErrors).Select(m => m.ErrorMessage);
                msg = string.Join(", ", errorMessages);
                LogTextHelper.WriteLog(Resources.LogDir, ToString(), "Save", msg);
                return -1;
            }
            catch (Exception ex)
            {
                msg = ex.Message;
                LogTextHelper.WriteLog(Resources.LogDir, ToString(), "Update", ex.Message);
                return -1;
            }
            finally
            {
                model?.Dispose();
            }
        }

        public int ChangeStatus(List<int> ids, int status, out string msg)
        {
            msg = "";
            var model = new DbModelCore();
            try
            {
                // Ids with no matching row are skipped silently, and a repeated id still matches
                // its row only once. For example, ids [3, 3, 9] with only row 3 present changes
                // one row and returns 1, and an empty list returns 0.
                var items = model.DEVEquipments.Where(x => ids.Contains(x.id)).ToList();
                foreach (var t in items)
                {
                    t.status = status;
                }
                model.SaveChanges();
                return items.Count;
            }
            catch (Exception ex)
            {
                msg = ex.Message;
                LogTextHelper.WriteLog(Resources.LogDir, ToString(), "ChangeStatus", ex.Message);
                return -1;
            }
            finally
            {
                model?.Dispose();
            }
        }
    }
}
