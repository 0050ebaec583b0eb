/*
 * Menu entry entity that can sit in a tree: the ORM constructor and ToOrm both copy the eight
 * mapped properties through EntityPropHelper using GetColumnMap. Children is not in the map, so it
 * is never copied to or from the ORM object and is filled only by code that builds the tree.
 */
using tallaViaCommon.Common.Entity;
using tallaViaCommon.Utils;
using evteRia.ORM;
using System.Collections.Generic;

namespace evteRia.RBAC.Entity
{
    /// <summary>
    /// 菜单实体，对应表RBACContent
    /// </summary>
    public class ContentEntity : ICommonEntity<RBACContent>, ITreeEntity<ContentEntity>
    {
        public int Id { get; set; }

        public string Name { get; set; }

        public string Remark { get; set; }

        public string Url { get; set; }

        public int ParentId { get; set; }

        public int Type { get; set; }

        public int ContentIndex { get; set; }

        public string Image { get; set; }

        public List<ContentEntity> Children { get; set; }

        public ContentEntity()
        {
            // Children starts as an empty list so tree building can add to it without a null
            // check.
            Children = new List<ContentEntity>();
        }

        public ContentEntity(RBACContent content)
        {
            EntityPropHelper<ContentEntity, RBACContent>.CopyProp(content, this, GetColumnMap());
            // Set after the copy because CopyProp only handles mapped properties and Children is
            // not among them.
            Children = new List<ContentEntity>();
        }

        public RBACContent ToOrm()
        {
            RBACContent ormObj = new RBACContent();
            EntityPropHelper<ContentEntity, RBACContent>.CopyProp(this, ormObj, GetColumnMap());
            return ormObj;
        }

        public static Dictionary<string, string> GetColumnMap()
        {
            // The keys are property names and the values are column names; a new dictionary is
            // built on each call.
            Dictionary<string, string> dic = new Dictionary<string, string>
            {
                {"Id","id"},
                {"Name","name"},
                {"Remark","remark"},
                {"Url","url"},
                {"ParentId","parentid"},
                {"Type","type"},
                {"ContentIndex","contentindex"},
                {"Image","image"}
            };
            return dic;
        }

        public static string GetColumnName(string name)
        {
            Dictionary<string, string> dic = GetColumnMap();
            // Unknown names pass through unchanged: "ParentId" gives "parentid", while "Children"
            // stays "Children".
            return dic.ContainsKey(name) ? dic[name] : name;
        }

        public static string GetTableName()
        {
            return "[dbo].[RBACContent]";
        }
    }
}
