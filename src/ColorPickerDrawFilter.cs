using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Shared;
using Infragistics.Win.AppStyling;
using Infragistics.Win.AppStyling.Definitions;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinListView;

namespace Infragistics.Win.AppStyling.Runtime
{
    /// <summary>
    /// Draw filter used to inject drawing logic for drawing
    /// colorboxes on ultracombo
    /// </summary>
    internal class ColorPickerDrawFilter : IUIElementDrawFilter
    {
        /// <summary>
        /// The selector is read each time a box is drawn, so the box always shows the selector's
        /// current Color.
        /// </summary>
        private TabbedColorSelector tabbedColorSelector = null;

        internal ColorPickerDrawFilter(TabbedColorSelector tabbedColorSelector)
        {
            this.tabbedColorSelector = tabbedColorSelector;
        }

		/// <summary>
		/// Only color box elements are filtered, and before they draw, so returning true replaces
		/// their own painting.
		/// </summary>
		DrawPhase IUIElementDrawFilter.GetPhasesToFilter(ref UIElementDrawParams drawParams)
        {
			if (drawParams.Element is ColorBoxUIElement)
				return DrawPhase.BeforeDrawElement;

			return DrawPhase.None;
		}

		bool IUIElementDrawFilter.DrawElement(DrawPhase drawPhase, ref UIElementDrawParams drawParams)
		{
			Utils.DrawColorBox(drawParams, this.tabbedColorSelector.Color);

			// Return true to prevent the element from drawing itself
			return true;
		}

    }

	/// <summary>
	/// Draw filter used to inject drawing logic for drawing the colors
	/// in the listview
	/// </summary>
    internal class ListViewDrawFilter : IUIElementDrawFilter
    {
		/// <summary>
		/// Filtering after the image element has drawn lets the color box paint over the item's
		/// image.
		/// </summary>
		DrawPhase IUIElementDrawFilter.GetPhasesToFilter(ref UIElementDrawParams drawParams)
		{
			if (drawParams.Element is ImageUIElement)
				return DrawPhase.AfterDrawElement;

			return DrawPhase.None;
		}

		bool IUIElementDrawFilter.DrawElement(DrawPhase drawPhase, ref UIElementDrawParams drawParams)
		{
			UltraListViewItem lvi = drawParams.Element.GetContext(typeof(UltraListViewItem)) as UltraListViewItem;

			// Every list view item must carry its Color in Tag, because the unboxing cast requires
			// it.
			Color color = (Color)lvi.Tag;
			Utils.DrawColorBox(drawParams, color);

			// Return true to prevent the element from drawing itself
			return true;
		}
    }

	/// <summary>
	/// A specialized EditorDataFilter we use to convert incoming
	/// string color values to Color objects in the color dropdowns
	/// </summary>
    internal class ColorPickerDataFilter : IEditorDataFilter
    {
        /// <summary>
        /// Only non-null text going from editor to owner is converted; the cast requires a string
        /// there.
        /// </summary>
        public object Convert(EditorDataFilterConvertArgs conversionArgs)
        {
            if (conversionArgs.Direction == ConversionDirection.EditorToOwner && conversionArgs.Value != null)
            {
                // if this is the value going to the owner, try to resolve it
                string colorStr = (string)conversionArgs.Value;

                // A name that resolves to an empty Color is passed through as text, with Handled
                // left false.
                Color resolvedColor = NamedColor.GetColor(colorStr);
                if (resolvedColor.IsEmpty == false)
                {
                    // if the returned color was valid, return it
                    conversionArgs.Handled = true;
                    return resolvedColor;
                }
            }

            return conversionArgs.Value;
        }
    }
}
