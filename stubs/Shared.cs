// Stand-in for the toolkit's common control base, which can't be had here. It is a plain
// replacement written for this library's controls, not the toolkit's own code.
using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;

namespace Infragistics.Shared
{
	/// <summary>
	/// Base of the stand-in controls: the styling switches and the drawing of an element through
	/// the control's draw filter.
	/// </summary>
	public class UltraControlBase : ScrollableControl
	{
		public UltraControlBase()
		{
			this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer
				| ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
		}

		public bool UseAppStyling { get; set; } = true;

		public IUIElementDrawFilter DrawFilter { get; set; }

		public DefaultableBoolean UseOsThemes { get; set; }

		public DefaultableBoolean UseFlatMode { get; set; }

		/// <summary>
		/// The height of a row in the stand-ins that show their items as rows.
		/// </summary>
		protected int RowHeight
		{
			get { return this.Font.Height + 4; }
		}

		protected Rectangle RowBounds(int index)
		{
			return new Rectangle(0, index * this.RowHeight + this.AutoScrollPosition.Y, this.ClientSize.Width, this.RowHeight);
		}

		/// <summary>
		/// The index of the row at that client y, -1 above the rows; it may be past the last row.
		/// </summary>
		protected int RowAt(int y)
		{
			return y < 0 ? -1 : (y - this.AutoScrollPosition.Y) / this.RowHeight;
		}

		protected void ScrollRowIntoView(int index)
		{
			int top = index * this.RowHeight;
			if (top < -this.AutoScrollPosition.Y || top + this.RowHeight > this.ClientSize.Height - this.AutoScrollPosition.Y)
				this.AutoScrollPosition = new Point(0, top);
		}

		/// <summary>
		/// Draws one element. A before phase that returns true replaces the element's own drawing;
		/// the after phase runs once the element has drawn.
		/// </summary>
		protected void DrawElement(UIElement element, Graphics graphics, AppearanceData appearanceData, Action<UIElementDrawParams> drawOwn)
		{
			UIElementDrawParams drawParams = new UIElementDrawParams(element, graphics, appearanceData);
			IUIElementDrawFilter filter = this.DrawFilter;
			DrawPhase phases = filter == null ? DrawPhase.None : filter.GetPhasesToFilter(ref drawParams);

			if ((phases & DrawPhase.BeforeDrawElement) != 0 && filter.DrawElement(DrawPhase.BeforeDrawElement, ref drawParams))
				return;

			drawOwn(drawParams);

			if ((phases & DrawPhase.AfterDrawElement) != 0)
				filter.DrawElement(DrawPhase.AfterDrawElement, ref drawParams);
		}
	}
}
