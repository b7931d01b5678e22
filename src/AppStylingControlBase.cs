using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win.AppStyling.Runtime
{
	/// <summary>
	/// Base class of the editor's user controls.
	/// </summary>
	internal class AppStylingControlBase : UserControl
	{
		/// <summary>
		/// Turns app styling off on the control and on every toolkit control inside it, so the
		/// editor's own controls keep their look whatever library is being edited.
		/// </summary>
		internal static void DisableAllAppStyling(Control control)
		{
			UltraControlBase ultraControl = control as UltraControlBase;
			if (ultraControl != null)
				ultraControl.UseAppStyling = false;

			foreach (Control child in control.Controls)
				DisableAllAppStyling(child);
		}
	}
}
