/*
 * Yields in pre-order: each node comes before its children, then its first child's whole subtree
 * before the next child.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace Obsalin.Shared
{
    public static class TreeviewHelper
    {
        //every node of the tree, depth first
        public static IEnumerable<TreeNode> Descendants(TreeNodeCollection nodes)
        {
            foreach (TreeNode node in nodes)
            {
                yield return node;
                foreach (TreeNode child in Descendants(node.Nodes))
                    yield return child;
            }
        }
    }
}
