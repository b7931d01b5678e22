/*
 * Edits the border style and the button style of a single role within a single style set, using
 * two drop-down lists filled from the two enums. SetSelectedObject records the style set and role
 * node, and when either one changes by reference, or a refresh is forced, it assigns that role's
 * StyleSettings as the EditObject. ResetUI and PopulateUI set the combos to defaults or to the
 * stored values while the change events are detached, so only user edits reach the ValueChanged
 * handlers. Those handlers send a property change request through AppStylistSupport and raise a
 * role-property notification only if that request succeeds.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.AppStyling;
using Infragistics.Win.AppStyling.Runtime;
using Infragistics.Win.AppStyling.Definitions;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinListView;

namespace Infragistics.Win.AppStyling.Runtime
{
    /// <summary>
    /// Editor segment for the border style and button style of a role.
    /// </summary>
    internal class UIRolePropertiesEditor : EditorSegmentBase
    {
        private System.ComponentModel.Container components;
        /// <summary>
        /// Together with selectedStyleSet, picks which StyleSettings are edited; both are compared
        /// by reference in SetSelectedObject.
        /// </summary>
        private RoleNode roleNode;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor cboBorderStyle;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor cboButtonStyle;
        private System.Windows.Forms.PictureBox lblButtonStyle;
        private System.Windows.Forms.PictureBox lblBorderStyle;
        private StyleSetSettings selectedStyleSet;

        public UIRolePropertiesEditor()
        {
            InitializeComponent();
            // No ValueChanged handlers are attached here; they are first attached when ResetUI or
            // PopulateUI runs.
            this.InitializeUI();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing) 
            {
                if (this.components != null) 
                    this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(UIRolePropertiesEditor));
            this.cboBorderStyle = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.cboButtonStyle = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.lblButtonStyle = new System.Windows.Forms.PictureBox();
            this.lblBorderStyle = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.cboBorderStyle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboButtonStyle)).BeginInit();
            this.SuspendLayout();
            // 
            // cboBorderStyle
            // 
            this.cboBorderStyle.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.cboBorderStyle.Location = new System.Drawing.Point(104, 9);
            this.cboBorderStyle.Name = "cboBorderStyle";
            this.cboBorderStyle.TabIndex = 1;
            // 
            // cboButtonStyle
            // 
            this.cboButtonStyle.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.cboButtonStyle.Location = new System.Drawing.Point(104, 35);
            this.cboButtonStyle.Name = "cboButtonStyle";
            this.cboButtonStyle.TabIndex = 3;
            // 
            // lblButtonStyle
            // 
            this.lblButtonStyle.BackColor = System.Drawing.Color.Transparent;
            this.lblButtonStyle.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("lblButtonStyle.BackgroundImage")));
            this.lblButtonStyle.Location = new System.Drawing.Point(24, 42);
            this.lblButtonStyle.Name = "lblButtonStyle";
            this.lblButtonStyle.Size = new System.Drawing.Size(62, 12);
            this.lblButtonStyle.TabIndex = 4;
            this.lblButtonStyle.TabStop = false;
            // 
            // lblBorderStyle
            // 
            this.lblBorderStyle.BackColor = System.Drawing.Color.Transparent;
            this.lblBorderStyle.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("lblBorderStyle.BackgroundImage")));
            this.lblBorderStyle.Location = new System.Drawing.Point(24, 16);
            this.lblBorderStyle.Name = "lblBorderStyle";
            this.lblBorderStyle.Size = new System.Drawing.Size(62, 12);
            this.lblBorderStyle.TabIndex = 5;
            this.lblBorderStyle.TabStop = false;
            // 
            // UIRolePropertiesEditor
            // 
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.lblBorderStyle,
            this.lblButtonStyle,
            this.cboButtonStyle,
            this.cboBorderStyle});
            this.Name = "UIRolePropertiesEditor";
            this.Size = new System.Drawing.Size(528, 224);
            ((System.ComponentModel.ISupportInitialize)(this.cboBorderStyle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboButtonStyle)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        private void InitializeUI()
        {
            // The Default arguments only supply the enum type; each item's data value is the boxed
            // enum member, which is what the handlers cast Value back to.
            Utils.FillComboFromEnum(this.cboBorderStyle, UIElementBorderStyle.Default);
            Utils.FillComboFromEnum(this.cboButtonStyle, UIElementButtonStyle.Default);
        }

        #region Event hookup

        /// <summary>
        /// Must stay balanced with UnHookEvents; calling it twice would subscribe twice and send
        /// each change request twice.
        /// </summary>
        private void HookEvents()
        {
            this.cboBorderStyle.ValueChanged += new EventHandler(this.cboBorderStyle_ValueChanged);
            this.cboButtonStyle.ValueChanged += new EventHandler(this.cboButtonStyle_ValueChanged);
        }

        private void UnHookEvents()
        {
            this.cboBorderStyle.ValueChanged -= new EventHandler(this.cboBorderStyle_ValueChanged);
            this.cboButtonStyle.ValueChanged -= new EventHandler(this.cboButtonStyle_ValueChanged);
        }

        #endregion Event hookup

        #region EditorSegmentBase overrides

        /// <summary>
        /// Resets the UI.
        /// </summary>
        protected override void ResetUI()
        {
            base.ResetUI();

            // Setting Value below would raise ValueChanged; with the handlers detached, no change
            // request is sent for these programmatic values.
            UnHookEvents();
            try
            {
                this.cboBorderStyle.Value = UIElementBorderStyle.Default;
                this.cboButtonStyle.Value = UIElementButtonStyle.Default;

                // With no role selected, both lists stay disabled so nothing can be edited.
                this.cboBorderStyle.Enabled = false;
                this.cboButtonStyle.Enabled = false;
            }
            finally
            {
                // Re-attaching in finally keeps the handlers in place even if a step above throws.
                HookEvents();
            }
        }

        /// <summary>
        /// Populates the UI.
        /// </summary>
        protected override void PopulateUI()
        {
            base.PopulateUI();

            UnHookEvents();
            try
            {
                // When no style set or role is selected, the combos keep their current values and
                // enabled states.
                if (this.StyleSettings != null)
                {
                    // Each read of StyleSettings performs a new lookup through GetStyle.
                    this.cboBorderStyle.Value = this.StyleSettings.BorderStyle;
                    this.cboButtonStyle.Value = this.StyleSettings.ButtonStyle;

                    // roleNode is non-null here because StyleSettings returns null without it;
                    // each list is enabled only if the role supports that property.
                    this.cboBorderStyle.Enabled = this.roleNode.IsPropertySupported(SupportedRoleProperties.BorderStyle);
                    this.cboButtonStyle.Enabled = this.roleNode.IsPropertySupported(SupportedRoleProperties.ButtonStyle);
                }
            }
            finally
            {
                HookEvents();
            }
        }

        #endregion EditorSegmentBase overrides

        #region Private/Internal Methods

        /// <summary>
        /// Sets the selected object.
        /// </summary>
        /// <param name="styleSet">The <see cref="StyleSetSettings"/> the style belongs to</param>
        /// <param name="roleNode">The role node.</param>
        internal void SetSelectedObject(StyleSetSettings styleSet, RoleNode roleNode)
        {
            SetSelectedObject(styleSet, roleNode, false);
        }

        /// <summary>
        /// Sets the selected UIRole object.
        /// </summary>
        /// <param name="styleSet">The <see cref="StyleSetSettings"/> the style belongs to</param>
        /// <param name="roleNode">The role node.</param>
        /// <param name="forceRefresh">Whether to forceRefresh the UI</param>
        internal void SetSelectedObject(StyleSetSettings styleSet, RoleNode roleNode, bool forceRefresh)
        {
            // For example, passing the same style set and role node as the last call, with
            // forceRefresh false, skips the update; a different RoleNode instance with the same
            // name still counts as a change.
            bool shouldPopulateUI = forceRefresh ||
                (!object.ReferenceEquals(this.selectedStyleSet, styleSet))
                || (!object.ReferenceEquals(this.roleNode, roleNode));

            // Both fields are stored before EditObject is assigned, because the StyleSettings
            // getter reads them.
            this.roleNode = roleNode;
            this.selectedStyleSet = styleSet;

            if (shouldPopulateUI)
            {
                this.EditObject = this.StyleSettings;

                // A forced refresh also calls OnEditObjectChanged explicitly, in addition to the
                // EditObject assignment.
                if (forceRefresh)
                    this.OnEditObjectChanged();

            }
        }

        /// <summary>
        /// Gets the role node
        /// </summary>
        private RoleNode RoleNode
        {
            get { return this.roleNode; }
        }

        /// <summary>
        /// Accessor for the style set that is selected
        /// </summary>
        private StyleSetSettings SelectedStyleSet
        {
            get { return this.selectedStyleSet; }
        }

        /// <summary>
        /// Accessor for the selected style
        /// </summary>
        private StyleSettings StyleSettings
        {
            get
            {
                if (this.SelectedStyleSet == null)
                    return null;

                if (this.RoleNode == null)
                    return null;

                // Looked up by the role node's name in the selected style set's role styles.
                return this.SelectedStyleSet.RoleStyles.GetStyle(this.RoleNode.Name, true);
            }
        }

        #endregion Private/Internal Methods

        #region Event Handlers

        /// <summary>
        /// Called when the border style value changes
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cboBorderStyle_ValueChanged(object sender, EventArgs e)
        {
            UltraComboEditor cboBorderStyle = sender as UltraComboEditor;
            // The lists are DropDownList style, so Value comes from the items added by
            // FillComboFromEnum and the cast matches their enum type.
            UIElementBorderStyle borderStyle = (UIElementBorderStyle)cboBorderStyle.Value;

            bool success = false;
            // If requests are not being sent, success stays false and no notification is raised;
            // otherwise, the request's result decides.
            if (this.SendPropChangeRequests)
                success = this.AppStylistSupport.RequestPropChange(this.StyleSettings, "BorderStyle", borderStyle);

            if (success)
                OnRolePropertyChanged(this.StyleSettings, "BorderStyle");
        }

        /// <summary>
        /// Called when the button style value changes
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cboButtonStyle_ValueChanged(object sender, EventArgs e)
        {
            UltraComboEditor cboButtonStyle = sender as UltraComboEditor;
            // Mirrors the border style handler, using the button style enum and the "ButtonStyle"
            // name for both the request and the notification.
            UIElementButtonStyle buttonStyle = (UIElementButtonStyle)cboButtonStyle.Value;

            bool success = false;
            if (this.SendPropChangeRequests)
                success = this.AppStylistSupport.RequestPropChange(this.StyleSettings, "ButtonStyle", buttonStyle);

            if (success)
                OnRolePropertyChanged(this.StyleSettings, "ButtonStyle");
        }

        #endregion  Event Handlers
    }
}
