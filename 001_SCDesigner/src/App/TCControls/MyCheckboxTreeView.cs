using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace SCDesigner.App.TCControls
{
    /// <summary>
    /// Tree view of pages and elements with several selected nodes: a click selects one node,
    /// Ctrl+click adds or removes a node, Shift+click selects the nodes between the last clicked
    /// one and this one (same parent), a click on the label of the one selected node edits it.
    /// Selected nodes are highlighted; every change of the selection raises SelectedObjectsChangedEvent.
    /// </summary>
    public class MyCheckboxTreeView : TreeView
    {
        public delegate void SelectedObjectsChanged();
        public event SelectedObjectsChanged SelectedObjectsChangedEvent;

        private List<TreeNode> selectedNodes = new List<TreeNode>();
        private TreeNode lastNode;

        /// <summary>The selected nodes; setting null clears the selection.</summary>
        public List<TreeNode> SelectedNodes
        {
            get { return selectedNodes; }
            set
            {
                RemovePaint();
                selectedNodes = value == null ? new List<TreeNode>() : new List<TreeNode>(value);
                PaintSelected();
            }
        }

        protected override void OnBeforeSelect(TreeViewCancelEventArgs e)
        {
            base.OnBeforeSelect(e);
            // the single selection of the tree view is not used; highlighting shows the selection
            e.Cancel = true;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            TreeViewHitTestInfo hit = HitTest(e.Location);
            if (hit.Node == null || e.Button != MouseButtons.Left
                || hit.Location == TreeViewHitTestLocations.StateImage || hit.Location == TreeViewHitTestLocations.PlusMinus)
                return;

            TreeNode node = hit.Node;
            if (LabelEdit && e.Clicks == 1 && ModifierKeys == Keys.None && selectedNodes.Count == 1 && selectedNodes[0] == node
                && hit.Location == TreeViewHitTestLocations.Label)
            {
                // a click on the label of the one selected node edits it; the selection stays, so
                // no change is raised that would take the focus from the edit box
                if (!node.IsEditing)
                    node.BeginEdit();
                return;
            }
            RemovePaint();
            if ((ModifierKeys & Keys.Control) == Keys.Control)
            {
                if (selectedNodes.Contains(node))
                    selectedNodes.Remove(node);
                else
                    selectedNodes.Add(node);
                lastNode = node;
            }
            else if ((ModifierKeys & Keys.Shift) == Keys.Shift && lastNode != null && lastNode.Parent == node.Parent)
            {
                TreeNodeCollection siblings = node.Parent == null ? Nodes : node.Parent.Nodes;
                int from = Math.Min(lastNode.Index, node.Index), to = Math.Max(lastNode.Index, node.Index);
                selectedNodes.Clear();
                for (int i = from; i <= to; i++)
                    selectedNodes.Add(siblings[i]);
            }
            else
            {
                selectedNodes.Clear();
                selectedNodes.Add(node);
                lastNode = node;
            }
            PaintSelected();
            if (SelectedObjectsChangedEvent != null)
                SelectedObjectsChangedEvent();
        }

        private void PaintSelected()
        {
            foreach (TreeNode n in selectedNodes)
            {
                n.BackColor = SystemColors.Highlight;
                n.ForeColor = SystemColors.HighlightText;
            }
        }

        private void RemovePaint()
        {
            foreach (TreeNode n in selectedNodes)
            {
                n.BackColor = BackColor;
                n.ForeColor = ForeColor;
            }
        }
    }
}
