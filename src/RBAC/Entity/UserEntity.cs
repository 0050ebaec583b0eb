/*
 * Holds a user account together with view-only data: display role names, roles and two content
 * lists. Only the account fields are mapped to RBACUser columns. The row-based constructor copies
 * the mapped fields and then sets every non-mapped collection to an empty value, so code that
 * reads a user loaded from the database does not meet null lists. ToOrm sends only the mapped
 * fields back to the row.
 */
using tallaViaCommon.Common.Entity;
using tallaViaCommon.Utils;
using evteRia.ORM;
using System.Collections.Generic;

namespace evteRia.RBAC.Entity
{
    public class UserEntity : ICommonEntity<RBACUser>
    {
        public int Id { get; set; }

        public string Username { get; set; }

        public string Password { get; set; }

        public string Name { get; set; }

        public string WorkNo { get; set; }

        public string Position { get; set; }

        public string Photo { get; set; }

        public string Tel { get; set; }

        public int Status { get; set; }

        /// <summary>
        /// This field has no entry in the column map, so neither the constructor nor ToOrm carries
        /// it.
        /// </summary>
        public int label { get; set; }

        /// <summary>
        /// Starts as an empty string when the entity is built from a row; the parameterless
        /// constructor leaves it null.
        /// </summary>
        public string DisplayRoleNames { get; set; }

        public List<RoleEntity> Roles { get; set; }

        public List<ContentValueEntity> Contents { get; set; }

        /// <summary>
        /// Like Contents, this is a separate list of ContentValueEntity nodes. It is not persisted
        /// through the column map.
        /// </summary>
        public List<ContentValueEntity> CsContents { get; set; }

        public UserEntity()
        {
        }

        public UserEntity(RBACUser user)
        {
            EntityPropHelper<UserEntity, RBACUser>.CopyProp(user, this, GetColumnMap());
            // These assignments come after CopyProp, so they are not overwritten by the copy. They
            // also give callers non-null defaults, where the parameterless constructor would leave
            // null.
            DisplayRoleNames = "";
            Roles = new List<RoleEntity>();
            Contents = new List<ContentValueEntity>();
            CsContents = new List<ContentValueEntity>();
        }

        public RBACUser ToOrm()
        {
            RBACUser ormObj = new RBACUser();
            EntityPropHelper<UserEntity, RBACUser>.CopyProp(this, ormObj, GetColumnMap());
            return ormObj;
        }

        /// <summary>
        /// The map has nine entries. Roles, Contents, CsContents, DisplayRoleNames and label are
        /// missing from it on purpose to the mapping, so they stay out of any ORM conversion.
        /// </summary>
        public static Dictionary<string, string> GetColumnMap()
        {
            Dictionary<string, string> dic = new Dictionary<string, string>
            {
                {"Id","id"},
                {"Username","username"},
                {"Password","password"},
                {"Name","name"},
                {"WorkNo","workno"},
                {"Position","position"},
                {"Photo","photo"},
                {"Tel","tel"},
                {"Status","status"}
            };
            return dic;
        }

        public static string GetColumnName(string name)
        {
            Dictionary<string, string> dic = GetColumnMap();
            return dic.ContainsKey(name) ? dic[name] : name;
        }

        public static string GetTableName()
        {
            return "[dbo].[RBACUser]";
        }
    }
}
