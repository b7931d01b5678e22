// Stand-in for the toolkit's list view, which can't be had here: a scrolling list of items, each
// drawn as an image element for the item followed by its text, written plainly.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinListView
{
	public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

	public class ItemClickEventArgs : EventArgs
	{
		public ItemClickEventArgs(UltraListViewItem item)
		{
			this.Item = item;
		}

		public UltraListViewItem Item { get; }
	}

	public class UltraListViewItem
	{
		public UltraListViewItem(string text)
		{
			this.Text = text;
		}

		public string Text { get; }
		public object Tag { get; set; }
	}

	public class UltraListView : UltraControlBase
	{
		private const int ImageWidth = 16;
		private UltraListViewItem activeItem;

		public UltraListView()
		{
			this.AutoScroll = true;
			this.BackColor = SystemColors.Window;
		}

		public List<UltraListViewItem> Items { get; } = new List<UltraListViewItem>();

		/// <summary>
		/// The selected item, brought into view when set.
		/// </summary>
		public UltraListViewItem ActiveItem
		{
			get { return this.activeItem; }
			set
			{
				this.activeItem = value;
				if (value != null)
					this.ScrollRowIntoView(this.Items.IndexOf(value));
				this.Invalidate();
			}
		}

		public event ItemClickEventHandler ItemClick;

		/// <summary>
		/// Each layout, such as the ones a popup does while it opens, may move the scroll
		/// position, so the active item is brought back into view.
		/// </summary>
		protected override void OnLayout(LayoutEventArgs e)
		{
			this.AutoScrollMinSize = new Size(0, this.Items.Count * this.RowHeight);
			base.OnLayout(e);
			if (this.activeItem != null)
				this.ScrollRowIntoView(this.Items.IndexOf(this.activeItem));
		}

		protected override void OnMouseClick(MouseEventArgs e)
		{
			base.OnMouseClick(e);
			int index = this.RowAt(e.Y);
			if (index < 0 || index >= this.Items.Count)
				return;

			this.ActiveItem = this.Items[index];
			if (this.ItemClick != null)
				this.ItemClick(this, new ItemClickEventArgs(this.activeItem));
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			for (int i = 0; i < this.Items.Count; i++)
			{
				UltraListViewItem item = this.Items[i];
				Rectangle row = this.RowBounds(i);
				if (!row.IntersectsWith(e.ClipRectangle))
					continue;

				Color foreColor = this.ForeColor;
				if (item == this.activeItem)
				{
					e.Graphics.FillRectangle(SystemBrushes.Highlight, row);
					foreColor = SystemColors.HighlightText;
				}
				// The items carry no images, so the image element draws nothing of its own.
				Rectangle image = new Rectangle(2, row.Top + 2, ImageWidth, row.Height - 4);
				this.DrawElement(new ImageUIElement(this, image, item), e.Graphics, new AppearanceData(), delegate { });
				Rectangle text = new Rectangle(ImageWidth + 6, row.Top, row.Width - ImageWidth - 6, row.Height);
				TextRenderer.DrawText(e.Graphics, item.Text, this.Font, text, foreColor, TextFormatFlags.VerticalCenter);
			}
		}
	}
}
