/*
 * Resolves an element's appearance colors just before it is drawn. GetPhasesToFilter asks only for
 * the before-draw phase. DrawElement then passes eight colors through GetActualColor: back, second
 * back, fore, their disabled versions, border and 3D border base. GetActualColor converts each
 * non-empty color with Utils.GetActualColor.
 */
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Shared;
using Infragistics.Win.AppStyling;
using Infragistics.Win.UltraWinEditors;

namespace Infragistics.Win.AppStyling.Runtime
{
    /// <summary>
    /// A reusable UIElementDrawFilter that resolves the appearance colors to their actual colors before the element is drawn.
    /// </summary>
    internal class PreviewLabelDrawFilter : IUIElementDrawFilter
    {
        private AppearanceSegmentPreview appearanceSegmentPreview;

        internal PreviewLabelDrawFilter(AppearanceSegmentPreview appearanceSegmentPreview)
        {
            this.appearanceSegmentPreview = appearanceSegmentPreview;
        }

        private Color GetActualColor(Color color)
        {
            // An empty color means the property is unset, so it is returned unchanged rather than
            // passed to Utils.GetActualColor.
            if (color.IsEmpty)
            {
                return color;
            }

            return Utils.GetActualColor(color);
        }

        //IUIElementDrawFilter Interface
        #region IUIElementDrawFilter Members

        DrawPhase IUIElementDrawFilter.GetPhasesToFilter(ref UIElementDrawParams drawParams)
        {
            // Requesting only this phase makes DrawElement run before drawing, while the colors
            // can still be changed.
            return  DrawPhase.BeforeDrawElement;
        }

        bool IUIElementDrawFilter.DrawElement(DrawPhase drawPhase, ref UIElementDrawParams drawParams)
        {
            // drawParams is passed by ref, so these assignments change the appearance the element
            // is drawn with.
            drawParams.AppearanceData.BackColor = GetActualColor(drawParams.AppearanceData.BackColor);
            drawParams.AppearanceData.BackColor2 = GetActualColor(drawParams.AppearanceData.BackColor2);
            drawParams.AppearanceData.ForeColor = GetActualColor(drawParams.AppearanceData.ForeColor);
            drawParams.AppearanceData.BackColorDisabled = GetActualColor(drawParams.AppearanceData.BackColorDisabled);
            drawParams.AppearanceData.BackColorDisabled2 = GetActualColor(drawParams.AppearanceData.BackColorDisabled2);
            drawParams.AppearanceData.ForeColorDisabled = GetActualColor(drawParams.AppearanceData.ForeColorDisabled);
            drawParams.AppearanceData.BorderColor = GetActualColor(drawParams.AppearanceData.BorderColor);
            drawParams.AppearanceData.BorderColor3DBase = GetActualColor(drawParams.AppearanceData.BorderColor3DBase);

            // Returning false lets default drawing continue, now using the converted colors.
            return false;
        }

        #endregion

    }
}
