// Stand-in for the toolkit's tree control, which can't be had here: a plain list of rows, one per
// top-level node, with single selection, sorting by text, label editing and deletion.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinTree
{
	public enum UltraTreeAction { EnterEditMode, DeleteSelectedNodes }

	public enum TreeEventIds { All }

	public enum SelectType { Default, None, Single }

	public enum SortType { Default, None, Ascending }

	public enum ScrollBounds { ScrollToLastItem, ScrollToFill }

	public delegate void AfterNodeSelectEventHandler(object sender, SelectEventArgs e);

	public delegate void ValidateLabelEditEventHandler(object sender, ValidateLabelEditEventArgs e);

	public delegate void BeforeNodeDeleteChangedEventHandler(object sender, BeforeNodesDeletedEventArgs e);

	public class SelectEventArgs : EventArgs
	{
		public SelectEventArgs(SelectedNodesCollection newSelections)
		{
			this.NewSelections = newSelections;
		}

		public SelectedNodesCollection NewSelections { get; }
	}

	public class ValidateLabelEditEventArgs : CancelEventArgs
	{
		public ValidateLabelEditEventArgs(UltraTreeNode node, string labelEditText, string originalText)
		{
			this.Node = node;
			this.LabelEditText = labelEditText;
			this.OriginalText = originalText;
		}

		public UltraTreeNode Node { get; }
		public string LabelEditText { get; }
		public string OriginalText { get; }
	}

	public class BeforeNodesDeletedEventArgs : CancelEventArgs
	{
		public BeforeNodesDeletedEventArgs(UltraTreeNode[] nodes)
		{
			this.Nodes = nodes;
		}

		public UltraTreeNode[] Nodes { get; }
		public bool DisplayPromptMsg { get; set; }
	}

	public class Override
	{
		public AppearanceBase SelectedNodeAppearance { get; set; }
		public SelectType SelectionType { get; set; }
		public DefaultableBoolean LabelEdit { get; set; }
		public DefaultableBoolean AllowDelete { get; set; }
		public SortType Sort { get; set; }
	}

	public class TreeEventManager
	{
		internal bool Enabled = true;

		/// <summary>
		/// All is the only event id, so this switches every event of the tree.
		/// </summary>
		public void SetEnabled(TreeEventIds eventIds, bool enabled)
		{
			this.Enabled = enabled;
		}
	}

	public class TreeNodesCollection : IEnumerable
	{
		internal readonly List<UltraTreeNode> Items = new List<UltraTreeNode>();
		internal readonly UltraTree Tree;

		internal TreeNodesCollection(UltraTree tree)
		{
			this.Tree = tree;
		}

		public int Count
		{
			get { return this.Items.Count; }
		}

		/// <summary>
		/// The key argument is ignored and nodes carry no key here, unlike UltraTree, where the key
		/// given to Add becomes the node's Key.
		/// </summary>
		public UltraTreeNode Add(string key, string text)
		{
			UltraTreeNode node = new UltraTreeNode(this, text);
			this.Items.Add(node);
			this.Sort();
			return node;
		}

		public void Clear()
		{
			foreach (UltraTreeNode node in this.Items.ToArray())
				this.Remove(node);
		}

		internal void Remove(UltraTreeNode node)
		{
			this.Items.Remove(node);
			this.Tree.Forget(node);
		}

		internal void Sort()
		{
			if (this.Tree.Override.Sort == SortType.Ascending)
				this.Items.Sort((x, y) => string.Compare(x.Text, y.Text, StringComparison.CurrentCulture));
			this.Tree.NodesChanged();
		}

		public IEnumerator GetEnumerator()
		{
			return this.Items.GetEnumerator();
		}
	}

	public class SelectedNodesCollection
	{
		internal readonly List<UltraTreeNode> Items = new List<UltraTreeNode>();
		private readonly UltraTree tree;

		internal SelectedNodesCollection(UltraTree tree)
		{
			this.tree = tree;
		}

		public int Count
		{
			get { return this.Items.Count; }
		}

		public UltraTreeNode this[int index]
		{
			get { return this.Items[index]; }
		}

		public void Clear()
		{
			this.tree.Select(null);
		}
	}

	public class UltraTreeNode
	{
		private readonly TreeNodesCollection parent;
		private string text;

		internal UltraTreeNode(TreeNodesCollection parent, string text)
		{
			this.parent = parent;
			this.text = text;
			this.Nodes = new TreeNodesCollection(parent.Tree);
		}

		public object Tag { get; set; }

		public TreeNodesCollection Nodes { get; }

		public string Text
		{
			get { return this.text; }
			set
			{
				this.text = value;
				this.parent.Sort();
			}
		}

		public bool Selected
		{
			get { return this.parent.Tree.SelectedNodes.Items.Contains(this); }
			set
			{
				if (value)
					this.parent.Tree.Select(this);
				else if (this.Selected)
					this.parent.Tree.Select(null);
			}
		}

		public void BringIntoView()
		{
			this.parent.Tree.BringIntoView(this);
		}
	}

	public class UltraTree : UltraControlBase, ISupportInitialize
	{
		private UltraTreeNode activeNode;
		private UltraTreeNode editNode;
		private TextBox editor;

		public UltraTree()
		{
			this.Nodes = new TreeNodesCollection(this);
			this.SelectedNodes = new SelectedNodesCollection(this);
			this.AutoScroll = true;
			this.BackColor = SystemColors.Window;
		}

		public Override Override { get; set; } = new Override();
		public TreeNodesCollection Nodes { get; }
		public SelectedNodesCollection SelectedNodes { get; }
		public TreeEventManager EventManager { get; } = new TreeEventManager();
		/// <summary>
		/// FullRowSelect, ShowLines, ShowRootLines, HideSelection and ScrollBounds are only stored
		/// and never read: OnPaint draws plain text rows with no lines, unlike UltraTree, which
		/// draws connecting lines when ShowLines is true.
		/// </summary>
		public bool FullRowSelect { get; set; }
		public bool ShowLines { get; set; }
		public bool ShowRootLines { get; set; }
		public bool HideSelection { get; set; }
		public ScrollBounds ScrollBounds { get; set; }

		public event AfterNodeSelectEventHandler AfterSelect;
		public event ValidateLabelEditEventHandler ValidateLabelEdit;
		public event BeforeNodeDeleteChangedEventHandler BeforeDelete;

		/// <summary>
		/// Making a node active also selects it.
		/// </summary>
		public UltraTreeNode ActiveNode
		{
			get { return this.activeNode; }
			set
			{
				this.activeNode = value;
				if (value != null)
					value.Selected = true;
			}
		}

		public void BeginInit() { }

		public void EndInit() { }

		public UltraTreeNode GetNodeFromPoint(int x, int y)
		{
			int index = this.RowAt(y);
			return index >= 0 && index < this.Nodes.Count ? this.Nodes.Items[index] : null;
		}

		public bool PerformAction(UltraTreeAction action, bool control, bool shift)
		{
			if (action == UltraTreeAction.EnterEditMode)
				return this.BeginEdit(this.activeNode);

			if (this.SelectedNodes.Count == 0)
				return false;

			UltraTreeNode[] nodes = this.SelectedNodes.Items.ToArray();
			BeforeNodesDeletedEventArgs e = new BeforeNodesDeletedEventArgs(nodes);
			e.DisplayPromptMsg = true;
			if (this.BeforeDelete != null)
				this.BeforeDelete(this, e);
			if (e.Cancel)
				return false;

			// Only top-level nodes are shown, so only they can be selected and deleted.
			foreach (UltraTreeNode node in nodes)
				this.Nodes.Remove(node);
			return true;
		}

		internal void Select(UltraTreeNode node)
		{
			UltraTreeNode old = this.SelectedNodes.Count == 0 ? null : this.SelectedNodes[0];
			if (old == node)
				return;

			this.SelectedNodes.Items.Clear();
			if (node != null)
				this.SelectedNodes.Items.Add(node);
			this.Invalidate();

			if (this.EventManager.Enabled && this.AfterSelect != null)
				this.AfterSelect(this, new SelectEventArgs(this.SelectedNodes));
		}

		/// <summary>
		/// Called for a node taken out of the tree: it is no longer active or selected.
		/// </summary>
		internal void Forget(UltraTreeNode node)
		{
			if (this.activeNode == node)
				this.activeNode = null;
			if (node.Selected)
				this.Select(null);
			this.NodesChanged();
		}

		internal void NodesChanged()
		{
			this.AutoScrollMinSize = new Size(0, this.Nodes.Count * this.RowHeight);
			this.Invalidate();
		}

		internal void BringIntoView(UltraTreeNode node)
		{
			this.ScrollRowIntoView(this.Nodes.Items.IndexOf(node));
		}

		/// <summary>
		/// Opens a text box over the node's row. Enter or leaving the box validates the text,
		/// Escape ends the edit unchanged.
		/// </summary>
		private bool BeginEdit(UltraTreeNode node)
		{
			if (node == null || this.editor != null || !this.Nodes.Items.Contains(node))
				return false;

			node.BringIntoView();
			this.editNode = node;
			this.editor = new TextBox();
			this.editor.Text = node.Text;
			this.editor.Bounds = this.RowBounds(this.Nodes.Items.IndexOf(node));
			this.editor.KeyDown += delegate (object sender, KeyEventArgs e)
			{
				if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Escape)
				{
					this.EndEdit(e.KeyCode == Keys.Enter);
					this.Focus();
				}
			};
			this.editor.Leave += delegate { this.EndEdit(true); };
			this.Controls.Add(this.editor);
			this.editor.Focus();
			this.editor.SelectAll();
			return true;
		}

		private void EndEdit(bool commit)
		{
			TextBox box = this.editor;
			if (box == null)
				return;

			this.editor = null;
			if (commit)
			{
				ValidateLabelEditEventArgs e = new ValidateLabelEditEventArgs(this.editNode, box.Text, this.editNode.Text);
				if (this.ValidateLabelEdit != null)
					this.ValidateLabelEdit(this, e);
				if (!e.Cancel)
					this.editNode.Text = e.LabelEditText;
			}
			this.Controls.Remove(box);
			box.Dispose();
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			UltraTreeNode node = this.GetNodeFromPoint(e.X, e.Y);
			if (e.Button == MouseButtons.Left && node != null)
				this.ActiveNode = node;
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			AppearanceBase selectedAppearance = this.Override.SelectedNodeAppearance;
			for (int i = 0; i < this.Nodes.Count; i++)
			{
				UltraTreeNode node = this.Nodes.Items[i];
				Rectangle row = this.RowBounds(i);
				Color foreColor = this.ForeColor;
				if (node.Selected && selectedAppearance != null)
				{
					using (SolidBrush brush = new SolidBrush(selectedAppearance.BackColor))
						e.Graphics.FillRectangle(brush, row);
					foreColor = selectedAppearance.ForeColor;
				}
				TextRenderer.DrawText(e.Graphics, node.Text, this.Font, row, foreColor, TextFormatFlags.VerticalCenter);
			}
		}
	}
}
