using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SharedLibrary.Helper
{
    /// <summary>
    /// A copy of a TreeNode and its children that XmlSerializer and BinaryFormatter can store
    /// (TreeNode itself cannot be written as XML).
    /// </summary>
    [Serializable]
    public class MyTreeNode
    {
        public string Text = "";
        public string Name = "";
        public int ImageIndex = -1;
        public List<MyTreeNode> Nodes = new List<MyTreeNode>();

        /// <summary>
        /// Copies node and its whole subtree; null gives null.
        /// </summary>
        public static MyTreeNode FromTreeNode(TreeNode node)
        {
            if (node == null)
                return null;
            MyTreeNode copy = new MyTreeNode();
            copy.Text = node.Text;
            copy.Name = node.Name;
            copy.ImageIndex = node.ImageIndex;
            foreach (TreeNode child in node.Nodes)
                copy.Nodes.Add(FromTreeNode(child));
            return copy;
        }

        /// <summary>
        /// Builds a new TreeNode tree with the stored texts, names and images.
        /// </summary>
        public TreeNode AsTreeNode()
        {
            TreeNode node = new TreeNode(Text);
            node.Name = Name;
            node.ImageIndex = ImageIndex;
            foreach (MyTreeNode child in Nodes)
                node.Nodes.Add(child.AsTreeNode());
            return node;
        }
    }
}
