using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinListView;

namespace Infragistics.Win.AppStyling.Runtime
{
	/// <summary>
	/// Color selection control shown in the popup of every TabbedColorSelectorDropDown: tabs of
	/// named colors and a combo that takes a typed color name.
	/// </summary>
	internal class TabbedColorSelector : UserControl
	{
		/// <summary>
		/// The blank image that a color box is drawn over.
		/// </summary>
		internal static readonly Image PlaceHolderImage = new Bitmap(16, 16);

		private Color color = Color.Empty;
		private TabControl tabColors;
		private UltraComboEditor cboColor;

		internal TabbedColorSelector()
		{
			this.cboColor = new UltraComboEditor();
			this.cboColor.Dock = DockStyle.Top;
			this.cboColor.DropDownStyle = DropDownStyle.DropDown;
			this.cboColor.DrawFilter = new ColorPickerDrawFilter(this);
			this.cboColor.DataFilter = new ColorPickerDataFilter();
			this.cboColor.KeyDown += new KeyEventHandler(this.cboColor_KeyDown);

			this.tabColors = new TabControl();
			this.tabColors.Dock = DockStyle.Fill;
			this.AddColorTab("Web", false);
			this.AddColorTab("System", true);

			this.Controls.Add(this.tabColors);
			this.Controls.Add(this.cboColor);
			this.Size = new Size(200, 260);
		}

		/// <summary>
		/// Adds a tab listing the named colors that are, or are not, system colors.
		/// </summary>
		private void AddColorTab(string text, bool systemColors)
		{
			UltraListView listView = new UltraListView();
			listView.Dock = DockStyle.Fill;
			listView.DrawFilter = new ListViewDrawFilter();
			foreach (KnownColor knownColor in Enum.GetValues(typeof(KnownColor)))
			{
				Color color = Color.FromKnownColor(knownColor);
				if (color.IsSystemColor != systemColors)
					continue;

				UltraListViewItem item = new UltraListViewItem(color.Name);
				item.Tag = color;
				listView.Items.Add(item);
			}
			listView.ItemClick += new ItemClickEventHandler(this.listView_ItemClick);

			TabPage page = new TabPage(text);
			page.Controls.Add(listView);
			this.tabColors.TabPages.Add(page);
		}

		internal Color Color
		{
			get { return this.color; }
			set
			{
				this.color = value;
				this.cboColor.Value = value;
			}
		}

		/// <summary>
		/// Selects on each tab the item of that color, or none.
		/// </summary>
		internal void SelectColorsOnTabs(Color color)
		{
			foreach (TabPage page in this.tabColors.TabPages)
			{
				UltraListView listView = (UltraListView)page.Controls[0];
				listView.ActiveItem = listView.Items.Find(item => (Color)item.Tag == color);
			}
		}

		internal event ColorSelectionCommittedEventHandler ColorSelectionCommitted;

		internal event ColorSelectionCancelledEventHandler ColorSelectionCancelled;

		private void CommitColor(Color color)
		{
			this.Color = color;
			if (this.ColorSelectionCommitted != null)
				this.ColorSelectionCommitted(this, new ColorSelectionCommittedEventArgs(color));
		}

		private void listView_ItemClick(object sender, ItemClickEventArgs e)
		{
			this.CommitColor((Color)e.Item.Tag);
		}

		/// <summary>
		/// Enter on a typed name commits it when the data filter made it a Color; other text is
		/// not committed.
		/// </summary>
		private void cboColor_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter && this.cboColor.Value is Color)
				this.CommitColor((Color)this.cboColor.Value);
		}

		protected override bool ProcessDialogKey(Keys keyData)
		{
			if (keyData == Keys.Escape && this.ColorSelectionCancelled != null)
			{
				ColorSelectionCancelledEventArgs e = new ColorSelectionCancelledEventArgs();
				this.ColorSelectionCancelled(this, e);
				if (e.Handled)
					return true;
			}
			return base.ProcessDialogKey(keyData);
		}
	}
}
