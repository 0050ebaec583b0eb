/*
 * Node contract for tree building: a node points to its parent by ParentId and holds its child
 * nodes in Children.
 */
using System.Collections.Generic;

namespace tallaViaCommon.Common.Entity
{
    /// <summary>
    /// 树形结构的实体接口，根节点的ParentId为-1
    /// </summary>
    /// <typeparam name="T">实体类型</typeparam>
    public interface ITreeEntity<T>
    {
        int Id { get; set; }

        int ParentId { get; set; }

        List<T> Children { get; set; }
    }
}
