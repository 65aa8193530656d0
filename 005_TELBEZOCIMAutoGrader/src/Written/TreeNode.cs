// Written from its caller, GradingFamilyWrapper's preview (CreateLineTrees, PopulateChildren, FindLowestChild): a tree
// of values, each node knowing its parent and children.
using System.Collections.Generic;

namespace TELBEZO.CIM.AutoGrader
{
    /// <summary>
    /// A node of a tree: its value, its parent (null at the root) and its children in the order they were added.
    /// </summary>
    public class TreeNode<T>
    {
        public TreeNode(T value)
        {
            Value = value;
        }

        public T Value { get; }

        public TreeNode<T> Parent { get; private set; }

        public List<TreeNode<T>> Children { get; } = new List<TreeNode<T>>();

        /// <summary>
        /// Adds a child node holding the value under this node and returns it.
        /// </summary>
        public TreeNode<T> AddChild(T value)
        {
            var child = new TreeNode<T>(value) { Parent = this };
            Children.Add(child);
            return child;
        }
    }
}
