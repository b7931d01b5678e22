using System.Windows.Forms;
using Infragistics.Win.Misc;

namespace Infragistics.Win.AppStyling.Runtime
{
	/// <summary>
	/// Editor segment that shows a sample drawn with the appearance being edited.
	/// </summary>
	internal class AppearanceSegmentPreview : EditorSegmentBase
	{
		private UltraLabel lblPreview;

		internal AppearanceSegmentPreview()
		{
			this.lblPreview = new UltraLabel();
			this.lblPreview.Dock = DockStyle.Fill;
			this.lblPreview.Text = "Sample Text";
			this.lblPreview.DrawFilter = new PreviewLabelDrawFilter(this);
			this.Controls.Add(this.lblPreview);
		}

		protected override void ResetUI()
		{
			base.ResetUI();
			this.lblPreview.Appearance = null;
		}

		/// <summary>
		/// The edit object is an appearance.
		/// </summary>
		protected override void PopulateUI()
		{
			base.PopulateUI();
			this.lblPreview.Appearance = this.EditObject as AppearanceBase;
		}
	}
}
