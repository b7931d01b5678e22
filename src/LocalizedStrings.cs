namespace Infragistics.Win.AppStyling.Runtime
{
	/// <summary>
	/// Strings shown in the editor's prompts.
	/// </summary>
	internal static class LocalizedStrings
	{
		internal static string PromptToDeleteResourceDialogTitle
		{
			get { return SR.GetString("LocalizedStrings_PromptToDeleteResourceDialogTitle"); }
		}

		/// <summary>
		/// A format whose {0} is the resource's name.
		/// </summary>
		internal static string PromptToDeleteResourceDialogText
		{
			get { return SR.GetString("LocalizedStrings_PromptToDeleteResourceDialogText"); }
		}
	}
}
