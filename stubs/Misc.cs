// Stand-in for the toolkit's drop-down button, popup container and label, which can't be had
// here: plain controls built on WinForms (the popup is a ToolStripDropDown).
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win.Misc
{
	public enum SplitButtonDisplayStyle { Default, DropDownButtonOnly }

	/// <summary>
	/// Shows its PopupControl in a drop-down under an owner control.
	/// </summary>
	public class UltraPopupControlContainer : Component
	{
		private ToolStripDropDown dropDown;

		public UltraPopupControlContainer(IContainer container)
		{
			container.Add(this);
		}

		public Control PopupControl { get; set; }

		internal event EventHandler Closed;

		/// <summary>
		/// A new drop-down hosts the control each time, because the control may be shared by
		/// several containers and can have only one parent.
		/// </summary>
		internal void Show(Control owner)
		{
			ToolStripControlHost host = new ToolStripControlHost(this.PopupControl);
			host.Margin = Padding.Empty;
			host.AutoSize = false;
			host.Size = this.PopupControl.Size;
			this.dropDown = new PopupDropDown();
			this.dropDown.Padding = Padding.Empty;
			this.dropDown.Items.Add(host);
			this.dropDown.Closed += delegate
			{
				this.dropDown = null;
				if (this.Closed != null)
					this.Closed(this, EventArgs.Empty);
			};
			this.dropDown.Show(owner, new Point(0, owner.Height));
		}

		internal void Close()
		{
			if (this.dropDown != null)
				this.dropDown.Close();
		}

		/// <summary>
		/// Leaves Enter to the control in the popup; a ToolStripDropDown would take it as a
		/// click on its item and close.
		/// </summary>
		private class PopupDropDown : ToolStripDropDown
		{
			protected override bool ProcessDialogKey(Keys keyData)
			{
				return keyData != Keys.Enter && base.ProcessDialogKey(keyData);
			}
		}
	}

	public class UltraDropDownButton : UltraControlBase
	{
		private const int ArrowWidth = 12;
		private UltraPopupControlContainer popupItem;

		public AppearanceBase Appearance { get; set; } = new Appearance();
		public AppearanceBase HotTrackAppearance { get; set; }
		public AppearanceBase PressedAppearance { get; set; }
		public UIElementButtonStyle ButtonStyle { get; set; }
		public DefaultableBoolean UseHotTracking { get; set; }
		public bool ShowFocusRect { get; set; }
		public bool ShowOutline { get; set; }
		public SplitButtonDisplayStyle Style { get; set; }
		public Size ImageSize { get; set; }

		public UIElement MainUIElement
		{
			get { return new UIElement(this, this.ClientRectangle, null); }
		}

		public UltraPopupControlContainer PopupItem
		{
			get { return this.popupItem; }
			set
			{
				this.popupItem = value;
				value.Closed += delegate { this.OnClosedUp(); };
			}
		}

		public event CancelEventHandler DroppingDown;

		/// <summary>
		/// Raised whenever the popup closes, by CloseUp or by a click outside it.
		/// </summary>
		public event EventHandler ClosedUp;

		public void CloseUp()
		{
			if (this.popupItem != null)
				this.popupItem.Close();
		}

		public override Size GetPreferredSize(Size proposedSize)
		{
			return new Size(this.ImageSize.Width + ArrowWidth + 12, this.ImageSize.Height + 10);
		}

		protected override void OnClick(EventArgs e)
		{
			base.OnClick(e);
			CancelEventArgs args = new CancelEventArgs();
			if (this.DroppingDown != null)
				this.DroppingDown(this, args);
			if (!args.Cancel && this.popupItem != null)
				this.popupItem.Show(this);
		}

		private void OnClosedUp()
		{
			if (this.ClosedUp != null)
				this.ClosedUp(this, EventArgs.Empty);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			ControlPaint.DrawBorder(e.Graphics, this.ClientRectangle, SystemColors.ControlDark, ButtonBorderStyle.Solid);

			Rectangle imageRect = new Rectangle(6, (this.Height - this.ImageSize.Height) / 2, this.ImageSize.Width, this.ImageSize.Height);
			this.DrawElement(new ImageAndTextUIElement.ImageAndTextDependentImageUIElement(this, imageRect, null), e.Graphics, new AppearanceData(), delegate
			{
				Image image = this.Appearance.Image as Image;
				if (image != null)
					e.Graphics.DrawImage(image, imageRect);
			});

			int x = this.Width - ArrowWidth + 1;
			int y = this.Height / 2 - 1;
			e.Graphics.FillPolygon(SystemBrushes.ControlText, new Point[] { new Point(x, y), new Point(x + 7, y), new Point(x + 3, y + 4) });
		}
	}

	/// <summary>
	/// Shows its text centered, drawn as one element with its appearance's colors.
	/// </summary>
	public class UltraLabel : UltraControlBase
	{
		private AppearanceBase appearance;

		public AppearanceBase Appearance
		{
			get { return this.appearance; }
			set
			{
				this.appearance = value;
				this.Invalidate();
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			AppearanceData data = this.appearance == null ? new AppearanceData() : this.appearance.Data;
			this.DrawElement(new UIElement(this, this.ClientRectangle, this), e.Graphics, data, delegate (UIElementDrawParams drawParams)
			{
				AppearanceData colors = drawParams.AppearanceData;
				using (SolidBrush brush = new SolidBrush(colors.BackColor.IsEmpty ? this.BackColor : colors.BackColor))
					e.Graphics.FillRectangle(brush, this.ClientRectangle);
				if (!colors.BorderColor.IsEmpty)
					ControlPaint.DrawBorder(e.Graphics, this.ClientRectangle, colors.BorderColor, ButtonBorderStyle.Solid);
				TextRenderer.DrawText(e.Graphics, this.Text, this.Font, this.ClientRectangle, colors.ForeColor.IsEmpty ? this.ForeColor : colors.ForeColor,
					TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
			});
		}
	}
}
