/*
 * Maps between the MVC-side content entity and the tree node used for menu and permission display,
 * pairing a content record with an integer Value. It implements ITreeEntity so that nodes can be
 * linked through ParentId and Children.
 */
using tallaViaCommon.Common.Entity;
using tallaViaCommon.Utils;
using evteRia.ORM;
using System.Collections.Generic;

namespace evteRia.RBAC.Entity
{
    public class ContentValueEntity : ITreeEntity<ContentValueEntity>
    {
        public int Id { get; set; }

        public string Name { get; set; }

        public string Remark { get; set; }

        public string Url { get; set; }

        public int ParentId { get; set; }

        public int Type { get; set; }

        public int ContentIndex { get; set; }

        public string Image { get; set; }

        /// <summary>
        /// Holds the child nodes when this node is placed in a tree; the content-based constructor
        /// sets it to an empty list, while the parameterless one leaves it null.
        /// </summary>
        public List<ContentValueEntity> Children { get; set; }

        public int Value { get; set; }

        public ContentValueEntity()
        {
        }

        public ContentValueEntity(RBACContent content, int value)
        {
            // Reuses ContentEntity's column map, so only the fields named there are taken from the
            // content row. Value and Children are then set separately.
            EntityPropHelper<ContentValueEntity, RBACContent>.CopyProp(content, this, ContentEntity.GetColumnMap());
            Children = new List<ContentValueEntity>();
            Value = value;
        }
    }
}
