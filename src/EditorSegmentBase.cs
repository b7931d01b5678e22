using System;

namespace Infragistics.Win.AppStyling.Runtime
{
	/// <summary>
	/// Base class of the editor segments, each showing and editing one object.
	/// </summary>
	internal class EditorSegmentBase : AppStylerDialogDependentControlBase
	{
		private object editObject;

		/// <summary>
		/// The object being edited. Assigning a different object rebuilds the UI.
		/// </summary>
		internal object EditObject
		{
			get { return this.editObject; }
			set
			{
				if (this.editObject == value)
					return;

				this.editObject = value;
				this.OnEditObjectChanged();
			}
		}

		/// <summary>
		/// Resets the UI, then fills it from the edit object when there is one.
		/// </summary>
		protected void OnEditObjectChanged()
		{
			this.ResetUI();

			if (this.editObject != null)
				this.PopulateUI();
		}

		protected virtual void ResetUI()
		{
		}

		protected virtual void PopulateUI()
		{
		}

		/// <summary>
		/// Property changes are requested only when there is an AppStylistSupport to send them to.
		/// </summary>
		protected bool SendPropChangeRequests
		{
			get { return this.AppStylistSupport != null; }
		}

		internal event RolePropertyChangedEventHandler RolePropertyChanged;

		protected void OnRolePropertyChanged(object target, string propertyName)
		{
			if (this.RolePropertyChanged != null)
				this.RolePropertyChanged(this, new RolePropertyChangedEventArgs(target, propertyName));
		}

		/// <summary>
		/// Before any selection the segment shows its reset state.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			if (this.editObject == null)
				this.ResetUI();
		}
	}
}
