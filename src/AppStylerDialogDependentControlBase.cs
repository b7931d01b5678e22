using System;

namespace Infragistics.Win.AppStyling.Runtime
{
	/// <summary>
	/// Base class of the controls that work with the editing support handed in by the dialog.
	/// </summary>
	internal class AppStylerDialogDependentControlBase : AppStylingControlBase
	{
		/// <summary>
		/// The editing support of the dialog hosting this control.
		/// </summary>
		internal AppStylistSupport AppStylistSupport { get; set; }

		/// <summary>
		/// Called when the control loads, to set the strings it shows.
		/// </summary>
		internal virtual void LocalizeStrings()
		{
		}

		protected override void OnLoad(EventArgs e)
		{
			this.LocalizeStrings();
			base.OnLoad(e);
		}
	}
}
