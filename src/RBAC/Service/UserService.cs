/*
 * Handles user accounts for a role-based access model on top of the Entity Framework context
 * DbModelCore. It covers status changes, password change and reset, soft delete, insert, update,
 * role-enriched queries and two login variants. Each method opens its own DbModelCore, does its
 * reads and a single SaveChanges in that context, and reports failure through the out message plus
 * a sentinel return after writing the exception text to a log file. Passwords are stored as the
 * output of MD5Helper.ParseMd5, so every write and every lookup hashes the plain text first. Login
 * assembles roles, the highest permission value per content across those roles, and the root
 * entries of a content tree split into two menu lists.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity.Validation;
using tallaViaCommon.Common.Service;
using evteRia.ORM;
using tallaViaCommon.Utils;
using System.Linq;
using evteRia.RBAC.Entity;
using evteRia.RBAC.Dao;
using evteRia.RBAC.EnumType;
using tallaViaCommon.Common.Entity;
using tallaViaCommon.Common;


namespace evteRia.RBAC.Service {
    public class UserService : CommonService<UserEntity, RBACUser, DbModelCore> {
        /// <summary>
        /// Private, so the only way to obtain the service is GetInstance; the base class receives
        /// the UserDao singleton.
        /// </summary>
        private UserService() : base(UserDao.GetInstance()) {
        }

        static readonly Object Lock = new Object();
        private static UserService Instance = null;
        /// <summary>
        /// Double-checked locking: the outer check skips the lock once Instance exists, and the
        /// inner check stops two threads that both saw null from each constructing a service.
        /// </summary>
        public static UserService GetInstance() {
            if (Instance == null)
                lock (Lock) {
                    if (Instance == null) {
                        Instance = new UserService();
                    }
                }
            return Instance;
        }

        /// <summary>
        /// 修改用户状态
        /// </summary>
        /// <param name="ids"></param>
        /// <param name="status"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        public int ChangeStatus(List<int> ids, int status, out string msg)
        {
            // An empty msg means success; Delete(int) relies on this by testing msg with
            // IsNullOrEmpty.
            msg = "";
            var dbModel = new DbModelCore();
            try {
                // ids.Contains becomes an IN filter, so ids with no matching row are ignored and
                // duplicate ids match a row only once; for ids {3,7,9} where 9 does not exist, two
                // users are updated and 2 is returned.
                var users = dbModel.RBACUsers.Where(x => ids.Contains(x.id)).ToList();
                foreach (var item in users) {
                    item.status = status;
                }
                dbModel.SaveChanges();
                return users.Count;
            } catch (Exception ex) {
                msg = ex.Message;
                LogTextHelper.WriteLog(Properties.Resources.LogDir, ToString(), "ChangeStatus", ex.Message);
                // -1 keeps a failure apart from a successful call that matched no users and
                // returns 0.
                return -1;
            } finally {
                // Runs on every path, so the context is released whether SaveChanges succeeded or
                // threw.
                dbModel?.Dispose();
            }
        }

        /// <summary>
        /// 修改密码
        /// </summary>
        /// <param name="id"></param>
        /// <param name="oldPassword"></param>
        /// <param name="newPassword"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        public int ChangePassword(int id, string oldPassword, string newPassword, out string msg) {
            msg = "";
            using (DbModelCore dbModel = new DbModelCore()) {
                try {
                    // The old password is checked by hashing it and requiring both id and hash to
                    // match in one query, so an unknown id and a wrong password produce the same
                    // -1 and message.
                    var oPass = MD5Helper.ParseMd5(oldPassword);
                    var users = dbModel.RBACUsers.Where(x => x.id == id&&x.password==oPass).ToList(); 
                    if (users.Count<=0) {
                        msg = "您输入的原始密码错误！";
                        return -1;
                    }
                    // Only the first match is changed; the new plain-text password is hashed
                    // before storing, and the caller gets the id back on success.
                    users[0].password = MD5Helper.ParseMd5(newPassword);
                    dbModel.SaveChanges();
                    return id;
                } catch (Exception ex) {
                    msg = ex.Message;
                    LogTextHelper.WriteLog(Properties.Resources.LogDir, ToString(), "ChangePassword", ex.Message);
                    return -1;
                }
            }
        }

        /// <summary>
        /// 重置密码
        /// </summary>
        /// <param name="id"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        public int ResetPassword(int id, out string msg) {
            msg = "";
            var dbModel = new DbModelCore();
            try {
                var users = dbModel.RBACUsers.Where(x => x.id == id).ToList();
                if (users.Count<=0) {
                    msg = "未找到指定用户！";
                    return -1;
                }
                // The reset value is the hash of the InitPassword resource, the same default Save
                // uses when a new user arrives without a password.
                users[0].password = MD5Helper.ParseMd5(Properties.Resources.InitPassword);
                dbModel.SaveChanges();
                return id;
            } catch (Exception ex) {
                msg = ex.Message;
                LogTextHelper.WriteLog(Properties.Resources.LogDir, ToString(), "ResetPassword", ex.Message);
                return -1;
            } finally {
                dbModel?.Dispose();
            }
        }

        /// <summary>
        /// Loads the matching users, then all roles and all role-user links in the same context,
        /// and attaches roles through dictionaries so the work stays at three queries instead of
        /// one per user. Nothing here is caught, so DAO or lookup exceptions reach the caller.
        /// </summary>
        public override List<UserEntity> QueryByParam(QueryParam param, out string msg) {
            msg = "";
            using (DbModelCore dbModel = new DbModelCore()) {
                var result = UserDao.GetInstance().QueryByParam(param, dbModel);
                var roleList = RoleDao.GetInstance().QueryByParam(new QueryParam(), dbModel);
                Dictionary<int, RoleEntity> roleDic = new Dictionary<int, RoleEntity>();
                foreach (var item in roleList) {
                    // Dictionary.Add throws if RoleDao returns two roles with the same Id.
                    roleDic.Add(item.Id, item);
                }
                Dictionary<int, List<int>> roleRefDic = new Dictionary<int, List<int>>();
                foreach (var item in result) {
                    // Every returned user gets an empty list up front, so the final loop can index
                    // roleRefDic[item.Id] without a missing key; users without links end up with
                    // no roles.
                    roleRefDic.Add(item.Id, new List<int>());
                }
                var roleRef = RoleUserDao.GetInstance().QueryByParam(new QueryParam(), dbModel);
                foreach (var item in roleRef) {
                    // Links belonging to users outside the current result are skipped.
                    if (roleRefDic.ContainsKey(item.UserId)) {
                        roleRefDic[item.UserId].Add(item.RoleId);
                    }
                }
                foreach (var item in result) {
                    foreach (var r in roleRefDic[item.Id]) {
                        // A link whose RoleId is not among the roles RoleDao returned makes this
                        // lookup throw KeyNotFoundException.
                        item.Roles.Add(roleDic[r]);
                        // For roles Admin and Editor this builds "Admin,Editor," and the check
                        // below trims it to "Admin,Editor".
                        item.DisplayRoleNames = item.DisplayRoleNames + roleDic[r].RoleName + ",";
                    }
                    if(item.DisplayRoleNames.EndsWith(","))
                        item.DisplayRoleNames = item.DisplayRoleNames.Substring(0, item.DisplayRoleNames.Length - 1);
                }
                return result;
            }
        }

        /// <summary>
        /// Paged variant with the same role enrichment; UserDao fills totalNum and currentPage by
        /// ref, and the defaults 0 and 1 are what the caller sees if the DAO leaves them unchanged.
        /// </summary>
        public override List<UserEntity> QueryByParam(QueryParam param, out string msg, out int totalNum, out int currentPage) {
            msg = "";
            totalNum = 0;
            currentPage = 1;
            using (DbModelCore dbModel = new DbModelCore()) {
                var result = UserDao.GetInstance().QueryByParam(param, dbModel, ref totalNum, ref currentPage);
                var roleList = RoleDao.GetInstance().QueryByParam(new QueryParam(), dbModel);
                Dictionary<int, RoleEntity> roleDic = new Dictionary<int, RoleEntity>();
                foreach (var item in roleList) {
                    roleDic.Add(item.Id, item);
                }
                Dictionary<int, List<int>> roleRefDic = new Dictionary<int, List<int>>();
                foreach (var item in result) {
                    roleRefDic.Add(item.Id, new List<int>());
                }
                var roleRef = RoleUserDao.GetInstance().QueryByParam(new QueryParam(), dbModel);
                foreach (var item in roleRef) {
                    if (roleRefDic.ContainsKey(item.UserId)) {
                        roleRefDic[item.UserId].Add(item.RoleId);
                    }
                }
                foreach (var item in result) {
                    foreach (var r in roleRefDic[item.Id]) {
                        item.Roles.Add(roleDic[r]);
                        item.DisplayRoleNames = item.DisplayRoleNames + roleDic[r].RoleName + ",";
                    }
                    if (item.DisplayRoleNames.EndsWith(","))
                        item.DisplayRoleNames = item.DisplayRoleNames.Substring(0, item.DisplayRoleNames.Length - 1);
                }
                return result;
            }
        }

        public override int Delete(int id, out string msg) {
            // Delegates to the batch delete and judges success only by msg, returning the id or
            // -1, although the batch form itself returns 0 on failure.
            Delete(new List<int>() { id },out msg);
            return (string.IsNullOrEmpty(msg)) ? id : -1;
        }

        /// <summary>
        /// 拡展自己方法
        /// 根据IDs批量删除
        /// </summary>
        /// <param name="ids"></param>
        /// <returns></returns>
        public override int Delete(List<int> ids, out string msg) {
            // Soft delete: role links are physically removed, while users are only marked with
            // label 1, which Login excludes because it requires label 0. Both changes go through
            // one SaveChanges, so they are committed together or not at all.
            msg = "";
            var dbModel = new DbModelCore();
            try {
                var roleUsers = dbModel.RBACRoleUsers.Where(x => ids.Contains(x.userid)).ToList();
                roleUsers.ForEach(x => dbModel.RBACRoleUsers.Remove(x));
                var users = dbModel.RBACUsers.Where(x => ids.Contains(x.id)).ToList();
                users.ForEach(x => x.label = 1);
                dbModel.SaveChanges();
                return users.Count;
            } catch (Exception ex) {
                msg = ex.Message;
                LogTextHelper.WriteLog(Properties.Resources.LogDir, ToString(), "DeleteBatch", ex.Message);
                // Failure here is 0, not the -1 used by the other methods.
                return 0;
            } finally {
                dbModel?.Dispose();
            }
        }

        public override int Save(UserEntity user, out string msg) {
            msg = "";
            using (DbModelCore dbModel = new DbModelCore()) {
                try {
                    var userNew = user.ToOrm();
                    // 抄底加密 
                    if (string.IsNullOrEmpty(userNew.password)) {
                        userNew.password = MD5Helper.ParseMd5(Properties.Resources.InitPassword);
                    }
                    else {
                        userNew.password = MD5Helper.ParseMd5(userNew.password);
                    }
                    if (user.Roles != null) {
                        foreach (var role in user.Roles) {
                            // Links are added through the new user's navigation collection, so
                            // Entity Framework fills in userid when the user row is inserted; only
                            // each role's Id is used.
                            userNew.RBACRoleUsers.Add(new RBACRoleUser() { roleid = role.Id });
                        }
                    }
                    dbModel.RBACUsers.Add(userNew);
                    dbModel.SaveChanges();
                    // The generated key is available on userNew once SaveChanges has inserted the
                    // row.
                    return userNew.id;
                } catch (DbEntityValidationException ex) {
                    // All property validation messages from every failing entity are flattened
                    // into one comma-separated msg.
                    var errorMessages = ex.EntityValidationErrors
                        .SelectMany(validationResult => validationResult.ValidationErrors)
                        .Select(m => m.ErrorMessage);
                    msg =string.Join(", ", errorMessages);
                    LogTextHelper.WriteLog(Properties.Resources.LogDir, ToString(), "Save", msg);
                    return -1;
                } catch (Exception ex) {
                    // When HResult equals DBError_UniqueKey, msg becomes the enum member name
                    // instead of the exception text, giving callers a fixed value to compare.
                    msg = (ex.HResult == (int)tallaViaCommon.Common.EnumType.EDbError.DBError_UniqueKey) ? ((tallaViaCommon.Common.EnumType.EDbError)ex.HResult).ToString() : ex.Message;
                    LogTextHelper.WriteLog(Properties.Resources.LogDir, ToString(), "Save", msg);
                    return -1;
                }
            }
        }

        public override int Update(UserEntity user, out string msg)
        {
            msg = "";
            var dbModel = new DbModelCore();
            try
            {
                // First throws when no user has this Id; the general catch turns that into -1 with
                // the exception message.
                var dbUser = dbModel.RBACUsers.First(x => x.id == user.Id);
                // Which fields are overwritten on the tracked row is decided by the column map
                // from UserEntity.GetColumnMap.
                EntityPropHelper<UserEntity, RBACUser>.CopyProp(user, dbUser, UserEntity.GetColumnMap());
                
                //删除所有原有角色绑定
                var roleUsers = dbModel.RBACRoleUsers.Where(x => x.userid == user.Id).ToList();
                foreach (var item in roleUsers) {
                    dbModel.RBACRoleUsers.Remove(item);
                }

                //绑定新的所有角色
                if (user.Roles != null) {
                    foreach (var role in user.Roles) {
                        // Links are replaced rather than merged: with Roles null the user ends up
                        // with no role links at all.
                        dbUser.RBACRoleUsers.Add(new RBACRoleUser() { roleid = role.Id });
                    }
                }
                dbModel.SaveChanges();
                return dbUser.id;
            }
            catch (DbEntityValidationException ex)
            {
                var errorMessages = ex.EntityValidationErrors
                    .SelectMany(validationResult => validationResult.ValidationErrors)
                    .Select(m => m.ErrorMessage);
                msg = string.Join(", ", errorMessages);
                LogTextHelper.WriteLog(Properties.Resources.LogDir, ToString(), "Save", msg);
                return -1;
            }
            catch (Exception ex)
            {
                msg = ex.Message;
                LogTextHelper.WriteLog(Properties.Resources.LogDir, ToString(), "Update", ex.Message);
                return -1;
            }
            finally
            {
                dbModel?.Dispose();
            }
        }

        /// <summary>
        /// Accepts only users with status 1 and label 0 whose name and password hash match; if
        /// several rows match, the first is used. Any failure yields null with msg set.
        /// </summary>
        public UserEntity Login(string username, string password, out string msg) {
            msg = "";
            if (string.IsNullOrEmpty(username)) {
                msg = "用户名不能为空";
                return null;
            } 
            if (string.IsNullOrEmpty(password)) {
                msg = "密码不能为空";
                return null;
            }

            using (DbModelCore dbModel = new DbModelCore()) {
                try {
                    var pass = MD5Helper.ParseMd5(password);
                    var dbUserList = dbModel.RBACUsers.Where(x => x.username == username && x.password == pass && x.status == 1 && x.label == 0).ToList();
                    if (dbUserList.Count == 0) {
                        msg = "用户名或密码错误！";
                        return null;
                    }
                    var user = new UserEntity(dbUserList[0]);
                    // Role ids come from the user's own link rows, and the role entities are
                    // loaded from them.
                    var roleRefList = dbModel.RBACRoleUsers.Where(x => x.userid == user.Id).ToList();
                    var roleIds = new List<int>();
                    foreach (var item in roleRefList) {
                        roleIds.Add(item.roleid);
                    }
                    var dbRoleList = dbModel.RBACRoles.Where(x => roleIds.Contains(x.id)).ToList();
                    foreach (var item in dbRoleList) {
                        user.Roles.Add(new RoleEntity(item));
                    }
                    var roleContentRefList = dbModel.RBACRoleContents.Where(x => roleIds.Contains(x.roleid)).ToList();
                    var contentIds = new List<int>();
                    var contentRoleDic = new Dictionary<int, int>();
                    // Keeps one value per content, the largest across the user's roles: content 5
                    // granted value 1 by one role and 3 by another ends at 3. contentIds mirrors
                    // the dictionary keys and feeds the content query.
                    foreach (var item in roleContentRefList) {
                        if (!contentIds.Contains(item.contentid)) {
                            contentIds.Add(item.contentid);
                            contentRoleDic.Add(item.contentid, item.value);
                        }
                        else {
                            if(contentRoleDic[item.contentid]<item.value)
                                contentRoleDic[item.contentid] = item.value;
                        }
                    }
                    //取出按排序号排序后的Content
                    var dbContents = dbModel.RBACContents.Where(x => contentIds.Contains(x.id)).OrderBy(x=>x.contentindex).ToList();
                    var contents = new List<ContentValueEntity>();
                    foreach (var item in dbContents) {
                        contents.Add(new ContentValueEntity(item, contentRoleDic[item.id]));
                    }
                    // GetChildrenDictionary groups the contents by parent key; only the group
                    // under -1 is used, and a missing -1 group leaves both menu lists empty.
                    var dic = TreeHelper<ContentValueEntity>.GetChildrenDictionary(contents);
                    var conList = dic.ContainsKey(-1) ? dic[-1] : new List<ContentValueEntity>();
                    foreach (var item in conList) {
                        // Root entries whose Type matches neither menu enum value are not added to
                        // either list.
                        if (((int)EContentType.用于BS端的菜单).Equals(item.Type)) {
                            user.Contents.Add(item);
                        }
                        else if (((int)EContentType.用于CS端的菜单).Equals(item.Type)) {
                            user.CsContents.Add(item);
                        }
                    }
                    // Builds the comma-joined role names the same way QueryByParam does, appending
                    // to whatever DisplayRoleNames the entity already holds.
                    if (user.Roles.Count > 0) {
                        for (int i = 0; i < user.Roles.Count; i++) {
                            user.DisplayRoleNames += user.Roles[i].RoleName + ",";
                        }
                        if (user.DisplayRoleNames.EndsWith(","))
                            user.DisplayRoleNames = user.DisplayRoleNames.Substring(0, user.DisplayRoleNames.Length - 1);
                    }
                    return user;
                } catch (Exception ex) {
                    msg = ex.Message;
                    LogTextHelper.WriteLog(Properties.Resources.LogDir, ToString(), "Login", ex.Message);
                    return null;
                } finally {
                    dbModel?.Dispose();
                }
            }
        }
        /// <summary>
        /// Same as Login except that roles are not taken from the user's links: every role whose
        /// rolename equals cellName is granted. If no role has that name the user is still
        /// returned, with no roles and empty menus.
        /// </summary>
        public UserEntity Login(string username, string password, string cellName, out string msg) {
            msg = "";
            if (string.IsNullOrEmpty(username)) {
                msg = "用户名不能为空";
                return null;
            }
            if (string.IsNullOrEmpty(password)) {
                msg = "密码不能为空";
                return null;
            }

            using (DbModelCore dbModel = new DbModelCore()) {
                try {
                    var pass = MD5Helper.ParseMd5(password);
                    var dbUserList = dbModel.RBACUsers.Where(x => x.username == username && x.password == pass && x.status == 1 && x.label == 0).ToList();
                    if (dbUserList.Count == 0) {
                        msg = "用户名或密码错误！";
                        return null;
                    }
                    var user = new UserEntity(dbUserList[0]);
                    var roleIds = new List<int>();

                    // Several roles sharing the name are all added, and their content values are
                    // merged by taking the maximum below.
                    var dbRoleList = dbModel.RBACRoles.Where(x => x.rolename == cellName).ToList();
                    foreach (var item in dbRoleList) {
                        roleIds.Add(item.id);
                        user.Roles.Add(new RoleEntity(item));
                    }
                    var roleContentRefList = dbModel.RBACRoleContents.Where(x => roleIds.Contains(x.roleid)).ToList();
                    var contentIds = new List<int>();
                    var contentRoleDic = new Dictionary<int, int>();
                    foreach (var item in roleContentRefList) {
                        if (!contentIds.Contains(item.contentid)) {
                            contentIds.Add(item.contentid);
                            contentRoleDic.Add(item.contentid, item.value);
                        }
                        else {
                            if (contentRoleDic[item.contentid] < item.value)
                                contentRoleDic[item.contentid] = item.value;
                        }
                    }
                    //取出按排序号排序后的Content
                    var dbContents = dbModel.RBACContents.Where(x => contentIds.Contains(x.id)).OrderBy(x => x.contentindex).ToList();
                    var contents = new List<ContentValueEntity>();
                    foreach (var item in dbContents) {
                        contents.Add(new ContentValueEntity(item, contentRoleDic[item.id]));
                    }
                    var dic = TreeHelper<ContentValueEntity>.GetChildrenDictionary(contents);
                    var conList = dic.ContainsKey(-1) ? dic[-1] : new List<ContentValueEntity>();
                    foreach (var item in conList) {
                        if (((int)EContentType.用于BS端的菜单).Equals(item.Type)) {
                            user.Contents.Add(item);
                        }
                        else if (((int)EContentType.用于CS端的菜单).Equals(item.Type)) {
                            user.CsContents.Add(item);
                        }
                    }
                    if (user.Roles.Count > 0) {
                        for (int i = 0; i < user.Roles.Count; i++) {
                            user.DisplayRoleNames += user.Roles[i].RoleName + ",";
                        }
                        if (user.DisplayRoleNames.EndsWith(","))
                            user.DisplayRoleNames = user.DisplayRoleNames.Substring(0, user.DisplayRoleNames.Length - 1);
                    }
                    return user;
                } catch (Exception ex) {
                    msg = ex.Message;
                    LogTextHelper.WriteLog(Properties.Resources.LogDir, ToString(), "Login", ex.Message);
                    return null;
                } finally {
                    dbModel?.Dispose();
                }
            }
        }

    }
}
