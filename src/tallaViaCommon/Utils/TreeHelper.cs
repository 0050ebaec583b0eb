/*
 * Builds an index from ParentId to children out of a flat list and sets each node's Children from
 * it. It then answers whether one node lies under another by walking that index downward from the
 * candidate ancestor.
 */
using System.Collections.Generic;
using tallaViaCommon.Common.Entity;

namespace tallaViaCommon.Utils
{
    public static class TreeHelper<T> where T : ITreeEntity<T>
    {
        /// <summary>
        /// 按ParentId分组(根为-1)，并填充每个节点的Children
        /// </summary>
        public static Dictionary<int, List<T>> GetChildrenDictionary(List<T> list)
        {
            var dic = new Dictionary<int, List<T>>();
            foreach (var item in list)
            {
                if (!dic.ContainsKey(item.ParentId))
                {
                    dic.Add(item.ParentId, new List<T>());
                }
                // Children keep the order of the input list; a ParentId that matches no node still
                // gets its own key.
                dic[item.ParentId].Add(item);
            }
            foreach (var item in list)
            {
                // Every node gets a list, empty for a leaf, and each list is the same object held
                // in the dictionary.
                item.Children = dic.ContainsKey(item.Id) ? dic[item.Id] : new List<T>();
            }
            return dic;
        }

        /// <summary>
        /// childId是parentId本身或其下属节点时返回true
        /// </summary>
        public static bool IsChildOrEq(int childId, int parentId, Dictionary<int, List<T>> childrenDic)
        {
            if (childId == parentId)
            {
                return true;
            }
            if (!childrenDic.ContainsKey(parentId))
            {
                return false;
            }
            foreach (var child in childrenDic[parentId])
            {
                // Skipping a child whose Id equals parentId stops a node listed as its own child
                // from recursing forever. With 1→2→3, IsChildOrEq(3, 1) goes from 1 to 2 to 3 and
                // returns true.
                if (child.Id != parentId && IsChildOrEq(childId, child.Id, childrenDic))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
