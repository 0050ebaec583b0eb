/*
 * Reads and replaces the content permissions stored per MAC address as RBACMacAuth rows. GetAuth
 * loads the rows for one address and copies them into MacAuthEntity objects. Save deletes all rows
 * of one mac user and inserts the given ones, first filling in each one's address, content name
 * and content code from the database. Each call opens its own DbModelCore and disposes it in
 * finally, so calls share no context. Both methods catch every exception and report failures
 * through the out msg parameter instead of throwing.
 */
using tallaViaCommon.Utils;
using evteRia.ORM;
using evteRia.Properties;
using evteRia.RBAC.Dao;
using System;
using System.Collections.Generic;
using System.Data.Entity.Validation;
using System.Linq;
using tallaViaCommon.Common.EnumType;
using tallaViaCommon.Common.Service;
using evteRia.RBAC.Entity;
using evteRia.RBAC.EnumType;

namespace evteRia.RBAC.Service
{
    public class MacAuthService : CommonService<MacAuthEntity, RBACMacAuth, DbModelCore>
    {
        /// <summary>
        /// Guards the first creation of Instance and is shared by every caller of GetInstance.
        /// </summary>
        private static object Lock = new object();
        private static MacAuthService Instance = null;

        private MacAuthService() : base(MacAuthDao.GetInstance()) { }

        /// <summary>
        /// The outer null test skips locking once Instance is set. The inner test, made under the
        /// lock, stops a thread that was waiting on Lock from building a second instance after
        /// another thread has already built one.
        /// </summary>
        public static MacAuthService GetInstance() {

            if (Instance == null)
            {
                lock (Lock)
                {
                    if (Instance == null)
                    {
                        Instance = new MacAuthService();
                    }
                }
            }
            return Instance;
        }

        #region ================================Mac权限================================
        /// <summary>
        /// mac权限
        /// </summary>
        /// <param name="mac">mac</param>
        public List<MacAuthEntity> GetAuth(string mac, out string msg)
        {
            msg = "";
            var context = new DbModelCore();
            try
            {
                // Rows are matched by equality on macaddress, and ToList runs the query before the
                // context is disposed in finally.
                var orms = context.RBACMacAuths.Where(x => x.macaddress == mac).ToList();
                // When no rows match, the method returns null with msg set rather than an empty
                // list. The catch blocks also return null, so callers must read msg to learn why.
                if (orms.Count < 1) {
                    msg = "当前用户无权限";
                    return null;
                }

                var entitys = new List<MacAuthEntity>();
                foreach (var item in orms)
                {
                    var entity = new MacAuthEntity();
                    // Copies the row's fields onto the new entity according to the entity's column
                    // map.
                    EntityPropHelper<MacAuthEntity, RBACMacAuth>.CopyProp(item, entity, MacAuthEntity.GetColumnMap());
                    entitys.Add(entity);
                }
                return entitys;
            }
            catch (DbEntityValidationException entityEx)
            {
                // Flattens every validation error of every entity into one message. For example,
                // two errors "A" and "B" give msg "A, B".
                var errorMessages = entityEx.EntityValidationErrors
                    .SelectMany(validationResult => validationResult.ValidationErrors)
                    .Select(m => m.ErrorMessage);
                msg = String.Join(", ", errorMessages);
                LogTextHelper.WriteLog(Resources.LogDir, ToString(), "Delete", msg);
                return null;
            }
            catch (Exception ex)
            {
                msg = ex.Message;
                LogTextHelper.WriteLog(Resources.LogDir, ToString(), "Delete", ex.Message);
                return null;
            }
            finally
            {
                context?.Dispose();
            }
        }
        /// <summary>
        /// 保存mac权限
        /// </summary>
        /// <param name="macUserId">mac id</param>
        /// <param name="macAuths">配置信息</param>
        public List<MacAuthEntity> Save(int macUserId, List<MacAuthEntity> macAuths, out string msg)
        {
            msg = "";
            var context = new DbModelCore();
            try
            {
                // 清空原有信息
                var orms = context.RBACMacAuths.Where(x => x.macuserid == macUserId).ToList();
                var user = context.RBACMacUsers.FirstOrDefault(x => x.id == macUserId);

                // Only contents of this menu type can match the ContentId lookups below.
                var contents = context.RBACContents.Where(x => x.type == (int)EContentType.用于CS端的菜单).ToList();

                foreach (var item in orms)
                {
                    // These removals and the additions below are committed by the same
                    // SaveChanges, so passing an empty macAuths list simply clears this user's
                    // permissions.
                    context.RBACMacAuths.Remove(item);
                }

                // 存储
                var listOrm = new List<RBACMacAuth>();
                foreach (var item in macAuths)
                {
                    // This overwrites the caller's entity objects in place. If no user matched
                    // macUserId, or no content of the menu type matches ContentId, the dereference
                    // throws, and the catch returns an empty list with the exception message.
                    item.MacAddress = user.macaddress;
                    var c = contents.FirstOrDefault(x => x.id == item.ContentId);
                    item.ContentName = c.name;
                    item.ContentCode = c.url;
                    listOrm.Add(item.ToOrm());
                }
                foreach (var item in listOrm)
                {
                    context.RBACMacAuths.Add(item);
                }
                context.SaveChanges();
                var list = new List<MacAuthEntity>();
                foreach (var item in listOrm)
                {
                    // The returned entities are built from the ORM objects that were saved, not
                    // from the input entities.
                    list.Add(new MacAuthEntity(item));
                }
                return list;
            }
            catch (Exception ex)
            {
                // An exception whose HResult equals ExistForeignKey is reported by that enum's
                // name rather than by its own message. Because failure also returns an empty list,
                // callers must check msg to tell it apart from saving nothing.
                msg = ex.HResult == (int)EDbError.ExistForeignKey ? EDbError.ExistForeignKey.ToString() : ex.Message;
                LogTextHelper.WriteLog(Resources.LogDir, ToString(), "Save", msg);
                return new List<MacAuthEntity>();
            }
            finally
            {
                context?.Dispose();
            }
        }
        #endregion
    }
}
