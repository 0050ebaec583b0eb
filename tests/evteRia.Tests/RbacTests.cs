/*
 * Runs the RBAC services against a real database from DatabaseFixture: users, roles, menus,
 * role-menu and role-user links, and MAC users with their auths. The Rbac helper creates rows
 * through the same service Save methods under test and asserts that each returns an empty message.
 * It then reads rows back through a fresh DbModelCore, so assertions see the stored state. Tests
 * in a class share the database and leave their rows behind. Each test therefore uses its own
 * names and MAC addresses and filters results by the ids it created.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using evteRia.ORM;
using evteRia.RBAC.Entity;
using evteRia.RBAC.Service;
using tallaViaCommon.Common.Entity;
using tallaViaCommon.Common.EnumType;
using tallaViaCommon.Utils;
using Xunit;

namespace evteRia.Tests
{
    /// <summary>Rows the RBAC tests make through the services.</summary>
    internal static class Rbac
    {
        /// <summary>
        /// Tests compare MD5Helper.ParseMd5 of this value with the stored hash after a
        /// blank-password save or a reset, so it must equal the service's own initial password.
        /// </summary>
        public const string InitPassword = "123456"; // Resources.InitPassword (internal)

        /// <summary>
        /// Asserting the empty message here makes a failed save stop the calling test at once,
        /// instead of surfacing later as a wrong id.
        /// </summary>
        public static int Role(string name)
        {
            var id = RoleService.GetInstance().Save(new RoleEntity { RoleName = name, CreateTime = DateTime.Now, CreatePerson = "t" }, out var msg);
            Assert.Equal("", msg);
            return id;
        }

        /// <summary>
        /// A parentId of -1 makes a root menu, as the login tree test shows. Type 0 menus end up in
        /// a user's Contents and type 1 menus in CsContents. Url is name + ".url", which the MAC
        /// auth test reads back as ContentCode, e.g. "scan" gives "scan.url".
        /// </summary>
        public static int Menu(string name, int parentId, int type = 0, int index = 0)
        {
            var id = ContentService.GetInstance().Save(new ContentEntity { Name = name, Url = name + ".url", ParentId = parentId, Type = type, ContentIndex = index }, out var msg);
            Assert.Equal("", msg);
            return id;
        }

        /// <summary>
        /// Each tuple is (menu id, right value). Save(roleId, list) replaces every menu right of
        /// that role and leaves other roles alone, so a second Grant on the same role drops the
        /// first.
        /// </summary>
        public static void Grant(int roleId, params (int content, int value)[] rights)
        {
            RoleContentService.GetInstance().Save(roleId, rights.Select(r => new RoleContentEntity { RoleId = roleId, ContentId = r.content, Value = r.value }).ToList(), out var msg);
            Assert.Equal("", msg);
        }

        /// <summary>
        /// Roles are passed as RoleEntity objects carrying only an Id; Save turns them into
        /// role-user links that RolesOf reads. Status 1 makes the user able to log in, and
        /// ChangeStatus to 0 locks them out.
        /// </summary>
        public static int User(string username, string password, params int[] roleIds)
        {
            var user = new UserEntity { Username = username, Password = password, Name = username, WorkNo = "W" + username, Status = 1, Roles = roleIds.Select(r => new RoleEntity { Id = r }).ToList() };
            var id = UserService.GetInstance().Save(user, out var msg);
            Assert.Equal("", msg);
            return id;
        }

        /// <summary>
        /// A new context per read means the result reflects what the services committed. Find looks
        /// up by primary key and gives null for an unknown id.
        /// </summary>
        public static T Row<T>(int id) where T : class
        {
            using (var db = new DbModelCore()) return db.Set<T>().Find(id);
        }

        /// <summary>
        /// The role ids are sorted so tests can compare them with an ordered array whatever the
        /// insertion order.
        /// </summary>
        public static List<int> RolesOf(int userId)
        {
            using (var db = new DbModelCore()) return db.RBACRoleUsers.Where(x => x.userid == userId).Select(x => x.roleid).OrderBy(x => x).ToList();
        }
    }

    public class UserServiceTests : IClassFixture<DatabaseFixture>
    {
        private readonly UserService service = UserService.GetInstance();

        private static RBACUser Row(int id) => Rbac.Row<RBACUser>(id);

        [Fact]
        public void LoginReturnsRolesAndMenuTreesByTypeWithHighestValue()
        {
            // Trace: clerk grants web=1 and page=1, and boss grants page=3 and cs=2. The two roles
            // merge with the highest value per menu, so page gets 3. Page's parent is web, so web
            // is the single root with page as its single child. Cs has type 1, so it appears only
            // in CsContents, with value 2.
            var a = Rbac.Role("clerk");
            var b = Rbac.Role("boss");
            var web = Rbac.Menu("web", -1, 0, 1);
            var page = Rbac.Menu("page", web, 0, 2);
            var cs = Rbac.Menu("cs", -1, 1, 3);
            Rbac.Grant(a, (web, 1), (page, 1));
            Rbac.Grant(b, (page, 3), (cs, 2));
            Rbac.User("login1", "pw", a, b);

            var user = service.Login("login1", "pw", out var msg);

            Assert.Equal(("", "login1", 2), (msg, user.Username, user.Roles.Count));
            // The joined role names may come in either role order, so both are accepted.
            Assert.Contains(user.DisplayRoleNames, new[] { "clerk,boss", "boss,clerk" });
            var root = Assert.Single(user.Contents);
            var child = Assert.Single(root.Children);
            var client = Assert.Single(user.CsContents);
            Assert.Equal((web, 1, page, 3, cs, 2), (root.Id, root.Value, child.Id, child.Value, client.Id, client.Value));
        }

        [Fact]
        public void LoginWithCellNameTakesTheRolesOfThatName()
        {
            var cell = Rbac.Role("cell-7");
            var own = Rbac.Role("own");
            var menu = Rbac.Menu("cellmenu", -1, 1);
            Rbac.Grant(cell, (menu, 5));
            Rbac.User("login2", "pw", own);

            // The overload with a cell name replaces the user's own role "own" with the role named
            // "cell-7". Its only menu has type 1, so Contents is empty and CsContents holds that
            // menu with value 5.
            var user = service.Login("login2", "pw", "cell-7", out var msg);

            Assert.Equal(("", "cell-7", cell), (msg, user.DisplayRoleNames, user.Roles.Single().Id));
            Assert.Empty(user.Contents);
            Assert.Equal((menu, 5), (user.CsContents.Single().Id, user.CsContents.Single().Value));
        }

        [Fact]
        public void ChangeStatusAndDeleteLockOutUsersAndLoginRefusesEmptyOrWrongInput()
        {
            var disabled = Rbac.User("off", "pw");
            var deleted = Rbac.User("gone", "pw");
            Rbac.User("on", "pw");
            // ChangeStatus returns the number of users changed, here the single disabled one.
            Assert.Equal(1, service.ChangeStatus(new List<int> { disabled }, 0, out _));
            Assert.Equal(0, Row(disabled).status);
            service.Delete(deleted, out _);

            // An empty username is refused with its own message before any password check.
            Assert.Null(service.Login("", "pw", out var msg));
            Assert.Equal("用户名不能为空", msg);
            // The cell overload also refuses an empty password with a separate message.
            Assert.Null(service.Login("on", "", "cell", out msg));
            Assert.Equal("密码不能为空", msg);
            // A wrong password, a disabled user and a deleted user all get the same message, in
            // both Login overloads.
            foreach (var (name, pw) in new[] { ("on", "bad"), ("off", "pw"), ("gone", "pw") })
            {
                Assert.Null(service.Login(name, pw, out msg));
                Assert.Equal("用户名或密码错误！", msg);
                Assert.Null(service.Login(name, pw, "cell", out msg));
                Assert.Equal("用户名或密码错误！", msg);
            }
        }

        [Fact]
        public void SaveHashesPasswordOrInitPasswordAndBindsRolesAndUpdateCopiesFieldsAndRebindsRoles()
        {
            var oldRole = Rbac.Role("old");
            var newRole = Rbac.Role("new");
            var id = Rbac.User("upd", "pw", oldRole);
            // A blank password is stored as the hash of InitPassword.
            Assert.Equal(MD5Helper.ParseMd5(Rbac.InitPassword), Row(Rbac.User("blank", "")).password);
            Assert.Equal(MD5Helper.ParseMd5("pw"), Row(id).password);
            Assert.Equal(new[] { oldRole }, Rbac.RolesOf(id));
            // A duplicate username makes Save return -1 with the enum name DBError_UniqueKey as
            // the message. The next line confirms that no second row was written.
            Assert.Equal(-1, service.Save(new UserEntity { Username = "upd", Password = "x", Name = "x", WorkNo = "x", Status = 1 }, out var taken));
            Assert.Equal(EDbError.DBError_UniqueKey.ToString(), taken);
            Assert.Equal(1, Rows.Get(db => db.RBACUsers.Count(x => x.username == "upd")));

            var user = service.QueryByParam(new QueryParam(), out _).Single(x => x.Id == id);
            user.Name = "Renamed";
            user.Tel = "123";
            user.Roles = new List<RoleEntity> { new RoleEntity { Id = newRole } };
            // Update copies Name and Tel and replaces the role links, old role out and new role
            // in. The stored password hash stays the one made from "pw".
            Assert.Equal(id, service.Update(user, out var msg));

            Assert.Equal(("", "Renamed", "123", MD5Helper.ParseMd5("pw")), (msg, Row(id).name, Row(id).tel, Row(id).password));
            Assert.Equal(new[] { newRole }, Rbac.RolesOf(id));
        }

        [Fact]
        public void DeleteMarksUsersDeletedAndRemovesTheirRoleLinks()
        {
            var role = Rbac.Role("del");
            var one = Rbac.User("del1", "pw", role);
            var two = Rbac.User("del2", "pw", role);
            var three = Rbac.User("del3", "pw", role);

            // Deleting one id returns that id, while the list overload returns a count, here 2.
            Assert.Equal(one, service.Delete(one, out var msg));
            Assert.Equal("", msg);
            Assert.Equal(2, service.Delete(new List<int> { two, three }, out msg));

            foreach (var id in new[] { one, two, three })
            {
                // Delete is soft: the row stays with label 1, but its role links are removed.
                Assert.Equal(1, Row(id).label);
                Assert.Empty(Rbac.RolesOf(id));
            }
        }

        [Fact]
        public void ChangeAndResetPasswordRefuseWrongOldPasswordAndUnknownUser()
        {
            var id = Rbac.User("pwd", "old");

            // A wrong old password gives -1 and a message; the right one gives the user id and
            // stores the new hash.
            Assert.Equal(-1, service.ChangePassword(id, "wrong", "new", out var msg));
            Assert.Equal("您输入的原始密码错误！", msg);
            Assert.Equal(id, service.ChangePassword(id, "old", "new", out msg));
            Assert.Equal(MD5Helper.ParseMd5("new"), Row(id).password);

            Assert.Equal(id, service.ResetPassword(id, out msg));
            Assert.Equal(MD5Helper.ParseMd5(Rbac.InitPassword), Row(id).password);
            // The reset of an id that matches no user gives -1 and a not-found message.
            Assert.Equal(-1, service.ResetPassword(99999, out msg));
            Assert.Equal("未找到指定用户！", msg);
        }

        [Fact]
        public void QueryByParamInBothFormsGivesEachUserItsRolesAndRoleNames()
        {
            var r1 = Rbac.Role("q1");
            var r2 = Rbac.Role("q2");
            var id = Rbac.User("query", "pw", r1, r2);
            // With Id sorted descending and a page size of 1, page 1 holds the highest id. That is
            // the user this test has just added.
            var param = new QueryParam { Order = new Dictionary<string, object> { { "Id", "DESC" } }, PageIndex = 1, PageSize = 1 };

            var all = service.QueryByParam(new QueryParam(), out var msg).Single(x => x.Id == id);
            var page = service.QueryByParam(param, out var pmsg, out var total, out var current);

            Assert.Equal(("", ""), (msg, pmsg));
            foreach (var user in new[] { all, page.Single() })
            {
                Assert.Equal(("query", id), (user.Username, user.Id));
                Assert.Equal(new[] { r1, r2 }, user.Roles.Select(x => x.Id).OrderBy(x => x));
                Assert.Contains(user.DisplayRoleNames, new[] { "q1,q2", "q2,q1" });
            }
            // total counts every matching user in the shared table, so only a lower bound can be
            // checked; current echoes the requested page, 1.
            Assert.True(total >= 1);
            Assert.Equal(1, current);
        }
    }

    public class RoleServiceTests : IClassFixture<DatabaseFixture>
    {
        [Fact]
        public void DeleteRemovesRolesWithTheirUserAndMenuLinks()
        {
            var r1 = Rbac.Role("x1");
            var r2 = Rbac.Role("x2");
            var r3 = Rbac.Role("x3");
            var keep = Rbac.Role("keep");
            var menu = Rbac.Menu("m", -1);
            foreach (var r in new[] { r1, r2, r3, keep }) Rbac.Grant(r, (menu, 1));
            var user = Rbac.User("ru", "pw", r1, r2, r3, keep);

            // Role deletion cascades: the role rows, their menu rights and their user links all
            // go, while the role "keep" is untouched.
            Assert.Equal(r1, RoleService.GetInstance().Delete(r1, out var msg));
            Assert.Equal("", msg);
            // The id -1 matches no role, so the list delete counts 2, not 3.
            Assert.Equal(2, RoleService.GetInstance().Delete(new List<int> { r2, r3, -1 }, out msg));

            using (var db = new DbModelCore())
            {
                var ids = new List<int> { r1, r2, r3, keep };
                Assert.Equal(new[] { keep }, db.RBACRoles.Where(x => ids.Contains(x.id)).Select(x => x.id).ToList());
                Assert.Equal(new[] { keep }, db.RBACRoleContents.Where(x => ids.Contains(x.roleid)).Select(x => x.roleid).ToList());
            }
            Assert.Equal(new[] { keep }, Rbac.RolesOf(user));
        }

        [Fact]
        public void RoleContentSaveReplacesTheMenusOfTheRole()
        {
            var role = Rbac.Role("rc");
            var other = Rbac.Role("rc-other");
            var m1 = Rbac.Menu("m1", -1);
            var m2 = Rbac.Menu("m2", -1);
            Rbac.Grant(role, (m1, 1));
            Rbac.Grant(other, (m1, 4));

            // Trace: role had m1=1 and now gets only m2=2, so its m1 row is removed. Other's m1
            // row with value 4 is kept. Save returns the rows stored for role.
            var saved = RoleContentService.GetInstance().Save(role, new List<RoleContentEntity> { new RoleContentEntity { RoleId = role, ContentId = m2, Value = 2 } }, out var msg);

            Assert.Equal("", msg);
            var row = Assert.Single(saved);
            Assert.Equal((role, m2, 2), (row.RoleId, row.ContentId, row.Value));
            using (var db = new DbModelCore())
            {
                Assert.Equal(new[] { m2 }, db.RBACRoleContents.Where(x => x.roleid == role).Select(x => x.contentid).ToList());
                Assert.Equal(new[] { 4 }, db.RBACRoleContents.Where(x => x.roleid == other).Select(x => x.value).ToList());
            }
        }

        [Fact]
        public void RoleRoleUserAndRoleContentCrudThroughCommonService()
        {
            var roles = RoleService.GetInstance();
            var id = Rbac.Role("crud");
            var role = roles.QueryByParam(new QueryParam(), out var msg).Single(x => x.Id == id);
            role.Remark = "changed";
            // Update returns 1 for the changed row, while Delete below returns the id it removed.
            Assert.Equal(1, roles.Update(role, out msg));
            Assert.Equal("changed", roles.QueryByParam(new QueryParam(), out _).Single(x => x.Id == id).Remark);

            var users = RoleUserService.GetInstance();
            var user = Rbac.User("crud", "pw");
            // Save returns the new link id, which QueryByParam then finds with the same user and
            // role.
            var link = users.Save(new RoleUserEntity { RoleId = id, UserId = user }, out msg);
            Assert.Equal((user, id), users.QueryByParam(new QueryParam(), out _).Where(x => x.Id == link).Select(x => (x.UserId, x.RoleId)).Single());
            Assert.Equal(link, users.Delete(link, out msg));
            Assert.Empty(Rbac.RolesOf(user));

            var contents = RoleContentService.GetInstance();
            var rc = contents.Save(new RoleContentEntity { RoleId = id, ContentId = 7, Value = 1 }, out msg);
            // The same common Update works on role-content rows, changing Value from 1 to 9 for
            // the row with that id.
            Assert.Equal(1, contents.Update(new RoleContentEntity { Id = rc, RoleId = id, ContentId = 7, Value = 9 }, out msg));
            Assert.Equal(9, contents.QueryByParam(new QueryParam(), out _).Single(x => x.Id == rc).Value);
        }
    }

    public class ContentServiceTests : IClassFixture<DatabaseFixture>
    {
        private readonly ContentService service = ContentService.GetInstance();

        /// <summary>
        /// Builds an edit for menu id that moves it under parentId; the other fields are fixed
        /// values.
        /// </summary>
        private static ContentEntity Moved(int id, int parentId) => new ContentEntity { Id = id, Name = "moved", Url = "u", ParentId = parentId, Type = 0, ContentIndex = 1 };

        [Fact]
        public void UpdateMovesAndEditsAMenu()
        {
            var a = Rbac.Menu("a", -1);
            var b = Rbac.Menu("b", -1);

            Assert.Equal(1, service.Update(Moved(b, a), out var msg));

            Assert.Equal("", msg);
            var row = Rbac.Row<RBACContent>(b);
            Assert.Equal((a, "moved"), (row.parentid, row.name));
            // A parent of -1 moves the menu back to the top level and is accepted.
            Assert.Equal(1, service.Update(Moved(b, -1), out msg));
        }

        [Fact]
        public void UpdateRefusesMoveUnderItselfOrItsChildrenOrWithMissingSourceOrTarget()
        {
            var top = Rbac.Menu("top", -1);
            var mid = Rbac.Menu("mid", top);
            var leaf = Rbac.Menu("leaf", mid);

            // Cases: top under itself; top under leaf, its grandchild, so the check covers the
            // whole subtree and not just direct children; an unknown source id 99999; an unknown
            // target id 99999.
            foreach (var (menu, target, expected) in new[] {
                (top, top, "不能将菜单移动到本身或其子菜单下"),
                (top, leaf, "不能将菜单移动到本身或其子菜单下"),
                (99999, top, "起始菜单不存在"),
                (mid, 99999, "目标菜单不存在") })
            {
                Assert.Equal(-1, service.Update(Moved(menu, target), out var msg));
                Assert.Equal(expected, msg);
            }
            // After all four refusals the parents are unchanged: top has -1, mid has top, leaf has
            // mid.
            using (var db = new DbModelCore())
                Assert.Equal(new[] { -1, top, mid }, db.RBACContents.Where(x => x.id == top || x.id == mid || x.id == leaf).OrderBy(x => x.id).Select(x => x.parentid).ToList());
        }

        [Fact]
        public void DeleteRemovesMenuAndItsRoleLinksButRefusesWhileItHasChildren()
        {
            var parent = Rbac.Menu("p", -1);
            var child = Rbac.Menu("c", parent);
            var role = Rbac.Role("menus");
            Rbac.Grant(role, (parent, 1), (child, 1));

            // A menu with children is refused with -1, and nothing is removed.
            Assert.Equal(-1, service.Delete(parent, out var msg));
            Assert.Equal("该菜单有子菜单，请先删除子菜单！", msg);
            // A leaf delete returns its id and removes the role links to it, while the parent
            // keeps its own link.
            Assert.Equal(child, service.Delete(child, out msg));
            Assert.Equal("", msg);

            using (var db = new DbModelCore())
            {
                Assert.Equal(new[] { parent }, db.RBACContents.Where(x => x.id == parent || x.id == child).Select(x => x.id).ToList());
                Assert.Equal(new[] { parent }, db.RBACRoleContents.Where(x => x.roleid == role).Select(x => x.contentid).ToList());
            }
        }
    }

    public class MacServiceTests : IClassFixture<DatabaseFixture>
    {
        private static int MacUser(string mac)
        {
            var id = MacUserService.GetInstance().Save(new MacUserEntity { MacAddress = mac, Remark = "r" }, out var msg);
            Assert.Equal("", msg);
            return id;
        }

        /// <summary>
        /// Saves one auth with value 3 for macUser on the given menu, through the Save(macUserId,
        /// list) overload that replaces the MAC user's auths.
        /// </summary>
        private static List<MacAuthEntity> Auth(int macUser, int content, out string msg) => MacAuthService.GetInstance()
            .Save(macUser, new List<MacAuthEntity> { new MacAuthEntity { ContentId = content, AuthValue = 3, MacUserId = macUser } }, out msg);

        [Fact]
        public void MacAuthSaveReplacesAuthsFillingMacAndMenuAndGetAuthReturnsThem()
        {
            var mac = MacUser("AA-01");
            // This first auth on "old" is replaced by the next call, which leaves a single row.
            Auth(mac, Rbac.Menu("old", -1, 1), out _);
            var scan = Rbac.Menu("scan", -1, 1);

            var row = Assert.Single(Auth(mac, scan, out var msg));

            // The returned row is filled with the MAC address from the MAC user and with the
            // menu's name and Url as ContentName and ContentCode.
            Assert.Equal(("", "AA-01", "scan", "scan.url"), (msg, row.MacAddress, row.ContentName, row.ContentCode));
            // GetAuth looks up by MAC address and returns the same stored row.
            var auth = Assert.Single(MacAuthService.GetInstance().GetAuth("AA-01", out msg));
            Assert.Equal(("", row.Id, scan, "scan", "scan.url", 3, mac), (msg, auth.Id, auth.ContentId, auth.ContentName, auth.ContentCode, auth.AuthValue, auth.MacUserId));
        }

        [Fact]
        public void GetAuthRefusesAMacWithoutAuths()
        {
            MacUser("BB-02");
            // A known MAC address without auths gives null and a message rather than an empty
            // list.
            Assert.Null(MacAuthService.GetInstance().GetAuth("BB-02", out var msg));
            Assert.Equal("当前用户无权限", msg);
        }

        [Fact]
        public void MacUserDeleteRemovesMacUsersWithTheirAuths()
        {
            var menu = Rbac.Menu("term", -1, 1);
            var one = MacUser("CC-1");
            var two = MacUser("CC-2");
            var three = MacUser("CC-3");
            foreach (var m in new[] { one, two, three }) Auth(m, menu, out _);

            // Deleting MAC users removes their auths too. In the list form the id -1 matches
            // nothing, so the count is 2.
            Assert.Equal(one, MacUserService.GetInstance().Delete(one, out var msg));
            Assert.Equal("", msg);
            Assert.Equal(2, MacUserService.GetInstance().Delete(new List<int> { two, three, -1 }, out msg));

            using (var db = new DbModelCore())
            {
                var ids = new List<int> { one, two, three };
                Assert.False(db.RBACMacUsers.Any(x => ids.Contains(x.id)));
                Assert.False(db.RBACMacAuths.Any(x => ids.Contains(x.macuserid)));
            }
        }
    }
}
