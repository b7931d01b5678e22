/*
 * Shows the resources of an application style library as a flat, sorted tree, with a toolbar and a
 * context menu to add, remove, rename, copy, import and export them. Each node's Tag holds its
 * ResourceSettings, and assigning ApplicationStyleLibrary rebuilds the nodes from the library's
 * Resources. A selection in the tree goes through SelectedResource to SetSelectedResource, which
 * records it, raises ResourceSelected and enables or disables the selection-dependent tools. The
 * edits themselves are passed to AppStylistSupport; after a copy or an import the tree is rebuilt
 * and the previous selection is found again by name. UpdateReferences points the node tags at new
 * library objects that have the same names.
 */
#region Using directives.

using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win;
using Infragistics.Shared;

#endregion //Using directives.

namespace Infragistics.Win.AppStyling.Runtime
{
	/// <summary>
	/// Internal user control.
	/// </summary>
	internal class ResourceTree : AppStylerDialogDependentControlBase
	{
		
		#region Static members
		
		#endregion //Static members

		#region Non-Static members.
		
		#region Private members.
		
		/// <summary>
		/// Every node's Tag holds the ResourceSettings it shows, and the "ResourceMenu" popup is
		/// attached to this tree as its context menu.
		/// </summary>
		private Infragistics.Win.UltraWinTree.UltraTree treResources;
		/// <summary>
		/// Tools are looked up by key strings such as "Add new", "Remove" and "Create Copy", so
		/// those keys must stay the same here, in EnableControls, in LocalizeStrings and in the
		/// ToolClick switch.
		/// </summary>
		private UltraToolbarsManager ultraToolbarsManager1;
		#endregion //Private members.

		#region Protected members.
		private System.Windows.Forms.Panel ResourceTree_Fill_Panel;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _ResourceTree_Toolbars_Dock_Area_Left;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _ResourceTree_Toolbars_Dock_Area_Right;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _ResourceTree_Toolbars_Dock_Area_Top;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _ResourceTree_Toolbars_Dock_Area_Bottom;
		private System.Windows.Forms.HelpProvider helpProvider1;
		/// <summary>
		/// The toolbars manager is created with this container, so disposing it in Dispose also
		/// releases the manager.
		/// </summary>
		private System.ComponentModel.IContainer components;
		#endregion //Protected members.
		#endregion //Non-Static members.

		#region Construction/Destruction.

		/// <summary>
		/// InitializeComponent must run first, because InitializeUI and EnableControls change the
		/// tree and tools that it creates.
		/// </summary>
		internal ResourceTree() 
		{
			InitializeComponent();

			InitializeUI();
		}

		/// <summary>
		/// Disposes all expensive resources allocated by the class implementing this interface.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion Construction/Destruction.

		#region Message Map.
		#endregion	//Message Map.

		#region Component Designer generated code
		/// <summary>
		/// The toolbar and context-menu tools are created with the same keys as the root tools
		/// added to the manager, so a key lookup elsewhere reaches their shared properties; the
		/// tree and toolbar events are wired to the handlers here.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			Infragistics.Win.UltraWinTree.Override tree_Override = new Infragistics.Win.UltraWinTree.Override();
			Infragistics.Win.Appearance tree_SelectedNodeAppearance = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar1 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("Resources");
			Infragistics.Win.UltraWinToolbars.ButtonTool AddNewResourceToolBar = new Infragistics.Win.UltraWinToolbars.ButtonTool("Add new");
			Infragistics.Win.UltraWinToolbars.ButtonTool RemoveResourceToolBar = new Infragistics.Win.UltraWinToolbars.ButtonTool("Remove");
			Infragistics.Win.UltraWinToolbars.ButtonTool ImportResourceToolBar = new Infragistics.Win.UltraWinToolbars.ButtonTool("Import");
			Infragistics.Win.UltraWinToolbars.ButtonTool ExportResourceToolBar = new Infragistics.Win.UltraWinToolbars.ButtonTool("Export");
			Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool AddNewResource = new Infragistics.Win.UltraWinToolbars.ButtonTool("Add new");
			Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ResourceTree));
			Infragistics.Win.UltraWinToolbars.ButtonTool RemoveResource = new Infragistics.Win.UltraWinToolbars.ButtonTool("Remove");
			Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool RenameResource = new Infragistics.Win.UltraWinToolbars.ButtonTool("Rename");
			Infragistics.Win.UltraWinToolbars.PopupMenuTool ResourceMenu = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("ResourceMenu");
			Infragistics.Win.UltraWinToolbars.ButtonTool ResourceMenu_AddNew = new Infragistics.Win.UltraWinToolbars.ButtonTool("Add new");
			Infragistics.Win.UltraWinToolbars.ButtonTool ResourceMenu_RemoveResource = new Infragistics.Win.UltraWinToolbars.ButtonTool("Remove");
			Infragistics.Win.UltraWinToolbars.ButtonTool ResourceMenu_Rename = new Infragistics.Win.UltraWinToolbars.ButtonTool("Rename");
			Infragistics.Win.UltraWinToolbars.ButtonTool ResourceMenu_CreateCopy = new Infragistics.Win.UltraWinToolbars.ButtonTool("Create Copy");
			Infragistics.Win.UltraWinToolbars.ButtonTool ImportResource = new Infragistics.Win.UltraWinToolbars.ButtonTool("Import");
			Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool ExportResource = new Infragistics.Win.UltraWinToolbars.ButtonTool("Export");
			Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance22 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool CreateCopy = new Infragistics.Win.UltraWinToolbars.ButtonTool("Create Copy");
			this.treResources = new Infragistics.Win.UltraWinTree.UltraTree();
			this.ultraToolbarsManager1 = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
			this.ResourceTree_Fill_Panel = new System.Windows.Forms.Panel();
			this._ResourceTree_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this._ResourceTree_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this._ResourceTree_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this._ResourceTree_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this.helpProvider1 = new System.Windows.Forms.HelpProvider();
			((System.ComponentModel.ISupportInitialize)(this.treResources)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager1)).BeginInit();
			this.ResourceTree_Fill_Panel.SuspendLayout();
			this.SuspendLayout();
			// 
			// ultraToolbarsManager1
			// 
			this.ultraToolbarsManager1.SetContextMenuUltra(this.treResources, "ResourceMenu");
			// 
			// treResources
			// 
			this.treResources.FullRowSelect = true;
			this.treResources.Location = new System.Drawing.Point(8, 16);
			this.treResources.Name = "treResources";
			tree_SelectedNodeAppearance.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(21)), ((System.Byte)(28)), ((System.Byte)(85)));
			tree_SelectedNodeAppearance.ForeColor = System.Drawing.Color.White;
			tree_Override.SelectedNodeAppearance = tree_SelectedNodeAppearance;
			this.treResources.Override = tree_Override;
			this.treResources.ShowLines = false;
			this.treResources.ShowRootLines = false;
			this.treResources.Size = new System.Drawing.Size(184, 192);
			this.treResources.TabIndex = 0;
			this.treResources.ValidateLabelEdit += new Infragistics.Win.UltraWinTree.ValidateLabelEditEventHandler(this.treResources_ValidateLabelEdit);
			this.treResources.AfterSelect += new Infragistics.Win.UltraWinTree.AfterNodeSelectEventHandler(this.treResources_AfterSelect);
			this.treResources.BeforeDelete += new Infragistics.Win.UltraWinTree.BeforeNodeDeleteChangedEventHandler(this.treResources_BeforeDelete);
			this.treResources.MouseDown += new System.Windows.Forms.MouseEventHandler(this.treResources_MouseDown);
			// 
			// ultraToolbarsManager1
			// 
			appearance4.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(200)), ((System.Byte)(202)), ((System.Byte)(206)));
			appearance4.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(200)), ((System.Byte)(202)), ((System.Byte)(206)));
			appearance4.BackGradientStyle = Infragistics.Win.GradientStyle.None;
			appearance4.FontData.SizeInPoints = 8F;
			appearance4.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(21)), ((System.Byte)(28)), ((System.Byte)(85)));
			this.ultraToolbarsManager1.Appearance = appearance4;
			this.ultraToolbarsManager1.DesignerFlags = 1;
			appearance2.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(200)), ((System.Byte)(202)), ((System.Byte)(206)));
			appearance2.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(200)), ((System.Byte)(202)), ((System.Byte)(206)));
			appearance2.BackGradientStyle = Infragistics.Win.GradientStyle.None;
			appearance2.BorderColor = System.Drawing.Color.Transparent;
			this.ultraToolbarsManager1.DockAreaAppearance = appearance2;
			this.ultraToolbarsManager1.DockWithinContainer = this;
			this.ultraToolbarsManager1.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.ultraToolbarsManager1.LockToolbars = true;
			appearance3.BackColor = System.Drawing.Color.White;
			appearance3.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(21)), ((System.Byte)(28)), ((System.Byte)(85)));
			appearance3.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(21)), ((System.Byte)(28)), ((System.Byte)(85)));
			this.ultraToolbarsManager1.MenuSettings.Appearance = appearance3;
			appearance12.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(21)), ((System.Byte)(28)), ((System.Byte)(85)));
			appearance12.BorderColor = System.Drawing.Color.Transparent;
			appearance12.ForeColor = System.Drawing.Color.White;
			this.ultraToolbarsManager1.MenuSettings.HotTrackAppearance = appearance12;
			appearance1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(204)), ((System.Byte)(204)), ((System.Byte)(204)));
			appearance1.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(238)), ((System.Byte)(243)), ((System.Byte)(246)));
			appearance1.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
			this.ultraToolbarsManager1.MenuSettings.IconAreaAppearance = appearance1;
			this.ultraToolbarsManager1.RuntimeCustomizationOptions = Infragistics.Win.UltraWinToolbars.RuntimeCustomizationOptions.None;
			this.ultraToolbarsManager1.ShowFullMenusDelay = 500;
			this.ultraToolbarsManager1.ShowQuickCustomizeButton = false;
			this.ultraToolbarsManager1.Style = Infragistics.Win.UltraWinToolbars.ToolbarStyle.VisualStudio2005;
			ultraToolbar1.DockedColumn = 0;
			ultraToolbar1.DockedRow = 0;
			ultraToolbar1.Settings.ToolDisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageOnlyOnFloating;
			ultraToolbar1.Text = "Resources";
			ultraToolbar1.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
																							  AddNewResourceToolBar,
																							  RemoveResourceToolBar,
																							  ImportResourceToolBar,
																							  ExportResourceToolBar});
			this.ultraToolbarsManager1.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
																												  ultraToolbar1});
			appearance16.BackColor = System.Drawing.Color.Transparent;
			appearance16.BackColor2 = System.Drawing.Color.Transparent;
			appearance16.BorderColor = System.Drawing.Color.Transparent;
			appearance16.Cursor = System.Windows.Forms.Cursors.Hand;
			this.ultraToolbarsManager1.ToolbarSettings.HotTrackAppearance = appearance16;
			appearance15.Image = ((object)(resources.GetObject("appearance8.Image")));
			AddNewResource.SharedProps.AppearancesSmall.Appearance = appearance15;
			AddNewResource.SharedProps.Caption = "&Add new";
			appearance17.Image = ((object)(resources.GetObject("appearance9.Image")));
			RemoveResource.SharedProps.AppearancesSmall.Appearance = appearance17;
			RemoveResource.SharedProps.Caption = "&Remove";
			RenameResource.SharedProps.Caption = "Re&name";
			ResourceMenu.SharedProps.Caption = "ResourceMenu";
			ResourceMenu_AddNew.InstanceProps.IsFirstInGroup = true;
			ResourceMenu.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
																							ResourceMenu_AddNew,
																							ResourceMenu_RemoveResource,
																							ResourceMenu_Rename,
																							ResourceMenu_CreateCopy});
			appearance18.Image = ((object)(resources.GetObject("appearance10.Image")));
			ImportResource.SharedProps.AppearancesSmall.Appearance = appearance18;
			ImportResource.SharedProps.Caption = "Import";
			ImportResource.SharedProps.ToolTipText = "Import Resources";
			appearance20.Image = ((object)(resources.GetObject("appearance11.Image")));
			ExportResource.SharedProps.AppearancesLarge.Appearance = appearance20;
			appearance22.Image = ((object)(resources.GetObject("appearance12.Image")));
			ExportResource.SharedProps.AppearancesSmall.Appearance = appearance22;
			ExportResource.SharedProps.Caption = "Export";
			ExportResource.SharedProps.ToolTipText = "Export Resources";
			CreateCopy.SharedProps.Caption = "Create Copy";
			this.ultraToolbarsManager1.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
																											AddNewResource,
																											RemoveResource,
																											RenameResource,
																											ResourceMenu,
																											ImportResource,
																											ExportResource,
																											CreateCopy});
			this.ultraToolbarsManager1.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
			this.ultraToolbarsManager1.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
			this.ultraToolbarsManager1.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.ultraToolbarsManager1_ToolClick);
			this.ultraToolbarsManager1.BeforeToolbarListDropdown += new Infragistics.Win.UltraWinToolbars.BeforeToolbarListDropdownEventHandler(this.ultraToolbarsManager1_BeforeToolbarListDropdown);
			// 
			// ResourceTree_Fill_Panel
			// 
			this.ResourceTree_Fill_Panel.Controls.AddRange(new System.Windows.Forms.Control[] {
																								  this.treResources});
			this.ResourceTree_Fill_Panel.Cursor = System.Windows.Forms.Cursors.Default;
			this.ResourceTree_Fill_Panel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ResourceTree_Fill_Panel.Location = new System.Drawing.Point(0, 49);
			this.ResourceTree_Fill_Panel.Name = "ResourceTree_Fill_Panel";
			this.ResourceTree_Fill_Panel.Size = new System.Drawing.Size(392, 263);
			this.ResourceTree_Fill_Panel.TabIndex = 0;
			// 
			// _ResourceTree_Toolbars_Dock_Area_Left
			// 
			this._ResourceTree_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._ResourceTree_Toolbars_Dock_Area_Left.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(200)), ((System.Byte)(202)), ((System.Byte)(206)));
			this._ResourceTree_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
			this._ResourceTree_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(21)), ((System.Byte)(28)), ((System.Byte)(85)));
			this._ResourceTree_Toolbars_Dock_Area_Left.Location = new System.Drawing.Point(0, 49);
			this._ResourceTree_Toolbars_Dock_Area_Left.Name = "_ResourceTree_Toolbars_Dock_Area_Left";
			this._ResourceTree_Toolbars_Dock_Area_Left.Size = new System.Drawing.Size(0, 263);
			this._ResourceTree_Toolbars_Dock_Area_Left.ToolbarsManager = this.ultraToolbarsManager1;
			// 
			// _ResourceTree_Toolbars_Dock_Area_Right
			// 
			this._ResourceTree_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._ResourceTree_Toolbars_Dock_Area_Right.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(200)), ((System.Byte)(202)), ((System.Byte)(206)));
			this._ResourceTree_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
			this._ResourceTree_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(21)), ((System.Byte)(28)), ((System.Byte)(85)));
			this._ResourceTree_Toolbars_Dock_Area_Right.Location = new System.Drawing.Point(392, 49);
			this._ResourceTree_Toolbars_Dock_Area_Right.Name = "_ResourceTree_Toolbars_Dock_Area_Right";
			this._ResourceTree_Toolbars_Dock_Area_Right.Size = new System.Drawing.Size(0, 263);
			this._ResourceTree_Toolbars_Dock_Area_Right.ToolbarsManager = this.ultraToolbarsManager1;
			// 
			// _ResourceTree_Toolbars_Dock_Area_Top
			// 
			this._ResourceTree_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._ResourceTree_Toolbars_Dock_Area_Top.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(200)), ((System.Byte)(202)), ((System.Byte)(206)));
			this._ResourceTree_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
			this._ResourceTree_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(21)), ((System.Byte)(28)), ((System.Byte)(85)));
			this._ResourceTree_Toolbars_Dock_Area_Top.Name = "_ResourceTree_Toolbars_Dock_Area_Top";
			this._ResourceTree_Toolbars_Dock_Area_Top.Size = new System.Drawing.Size(392, 49);
			this._ResourceTree_Toolbars_Dock_Area_Top.ToolbarsManager = this.ultraToolbarsManager1;
			// 
			// _ResourceTree_Toolbars_Dock_Area_Bottom
			// 
			this._ResourceTree_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._ResourceTree_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(200)), ((System.Byte)(202)), ((System.Byte)(206)));
			this._ResourceTree_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
			this._ResourceTree_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(21)), ((System.Byte)(28)), ((System.Byte)(85)));
			this._ResourceTree_Toolbars_Dock_Area_Bottom.Location = new System.Drawing.Point(0, 312);
			this._ResourceTree_Toolbars_Dock_Area_Bottom.Name = "_ResourceTree_Toolbars_Dock_Area_Bottom";
			this._ResourceTree_Toolbars_Dock_Area_Bottom.Size = new System.Drawing.Size(392, 0);
			this._ResourceTree_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.ultraToolbarsManager1;
			// 
			// helpProvider1
			// 
			this.helpProvider1.HelpNamespace = "AppStylist.chm";
			// 
			// ResourceTree
			// 
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(200)), ((System.Byte)(202)), ((System.Byte)(206)));
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.ResourceTree_Fill_Panel,
																		  this._ResourceTree_Toolbars_Dock_Area_Left,
																		  this._ResourceTree_Toolbars_Dock_Area_Right,
																		  this._ResourceTree_Toolbars_Dock_Area_Top,
																		  this._ResourceTree_Toolbars_Dock_Area_Bottom});
			this.helpProvider1.SetHelpKeyword(this, "AppStyling_Resources.html");
			this.helpProvider1.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.Topic);
			this.Name = "ResourceTree";
			this.helpProvider1.SetShowHelp(this, true);
			this.Size = new System.Drawing.Size(392, 312);
			((System.ComponentModel.ISupportInitialize)(this.treResources)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager1)).EndInit();
			this.ResourceTree_Fill_Panel.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region Non-Static Properties

		#region Public/Internal

		#region ApplicationStyleLibrary

		/// <summary>
		/// While this is null the tree stays empty.
		/// </summary>
		private ApplicationStyleLibrary applicationStyleLibrary;

		/// <summary>
		/// Assigning the same reference does nothing; a different value rebuilds the tree without
		/// restoring the previous selection.
		/// </summary>
		internal ApplicationStyleLibrary ApplicationStyleLibrary
		{
			get
			{
				return this.applicationStyleLibrary;
			}
			set
			{
				if (this.applicationStyleLibrary == value)
					return;

				this.applicationStyleLibrary = value;

				this.PopulateResources();
			}
		}

		#endregion // ApplicationStyleLibrary
		
		#region SelectedResource

		/// <summary>
		/// Written only by SetSelectedResource and UpdateReferences.
		/// </summary>
		private ResourceSettings selectedResource;

		internal ResourceSettings SelectedResource
		{
			get
			{
				return this.selectedResource;
			}
			// The setter raises ResourceSelected when the value changes and a node for it exists.
			set
			{
				this.SetSelectedResource( value, true );
			}
		}

		#endregion // SelectedResource

		#endregion Public/Internal

		#region Protected
		#endregion //Protected

		#region Private

		#endregion Private
		#endregion //Non-Static Properties

		#region Non-Static Methods

		#region Public/Internal

		/// <summary>
		/// Overridden.  Sets the help file used by the HelpProvider.
		/// </summary>
		protected override void OnLoad( EventArgs e )
		{
			base.OnLoad( e ); 
			// Replaces the designer's help file name with the one that AppStylistSupport gives at
			// load time.
			this.helpProvider1.HelpNamespace = this.AppStylistSupport.HelpFileName;
		}

		/// <summary>
		/// Clones the selected resource.
		/// </summary>
		private void CreateCopy()
		{
			// Does nothing when no resource is selected; after the copy the tree is rebuilt and
			// the selection is restored by name, so the source resource stays selected.
			if ( null == this.SelectedResource )
				return;

			this.AppStylistSupport.CopyResource( this.SelectedResource );
			this.RefreshResources( true );
		}

		/// <summary>
		/// Deletes the selected resource.
		/// </summary>
		private void DeleteResource(ResourceSettings resourceSettings)
		{
			this.AppStylistSupport.DeleteResource( resourceSettings );
		}

		/// <summary>
		/// Enables/disables controls dependent on selected resource.
		/// </summary>
		private void EnableControls()
		{
			// Only Rename, Remove and Create Copy depend on a selection; Add new, Import and
			// Export stay enabled.
			bool enable = ( null != this.SelectedResource );

			// Update tools.
			this.ultraToolbarsManager1.Tools["Rename"].SharedProps.Enabled = enable;
			this.ultraToolbarsManager1.Tools["Remove"].SharedProps.Enabled = enable;
			this.ultraToolbarsManager1.Tools["Create Copy"].SharedProps.Enabled = enable;
		}

		private UltraTreeNode FindTreeNode( ResourceSettings resourceSettings )
		{
			return this.FindTreeNode( resourceSettings, this.treResources.Nodes );
		}

		/// <summary>
		/// Searches depth first and compares the Tag by reference; returns the first match, or null
		/// when no node holds that object.
		/// </summary>
		private UltraTreeNode FindTreeNode( ResourceSettings resourceSettings, TreeNodesCollection nodes )
		{
			UltraTreeNode result = null;

			foreach ( UltraTreeNode node in nodes )
			{
				if ( node.Tag == resourceSettings )
				{
					result = node;
					break;
				}

				result = this.FindTreeNode( resourceSettings, node.Nodes );
				if ( null != result )
					break;
			}

			return result;
		}

		private UltraTreeNode FindTreeNode( string name )
		{
			return this.FindTreeNode( name, this.treResources.Nodes );
		}

		/// <summary>
		/// Compares names with case (ignoreCase is false), so "Button" does not match "button";
		/// returns the first match or null.
		/// </summary>
		private UltraTreeNode FindTreeNode( string name, TreeNodesCollection nodes )
		{
			UltraTreeNode result = null;

			foreach ( UltraTreeNode node in nodes )
			{
				ResourceSettings resourceSettings = node.Tag as ResourceSettings;
				if ( null != resourceSettings && string.Compare( resourceSettings.Name, name, false ) == 0 )
				{
					result = node;
					break;
				}

				result = this.FindTreeNode( name, node.Nodes );
				if ( null != result )
					break;
			}

			return result;
		}

		internal string GetSelectedObjectName()
		{
			if ( null == this.SelectedResource )
				return null;
			return this.SelectedResource.Name;
		}

		/// <summary>
		/// AppStylistSupport creates the resource and chooses its name. The new root node is
		/// activated, selected and put into label edit, so the user's typed name goes through
		/// treResources_ValidateLabelEdit.
		/// </summary>
		private void NewResource()
		{
			// Create new resource.
			ResourceSettings resourceSettings = this.AppStylistSupport.NewResource();
			string			 name			  = resourceSettings.Name;

			// Add new resource to tree.
			UltraTreeNode treeNode = this.treResources.Nodes.Add( null, name );
			treeNode.Tag = resourceSettings;
			this.treResources.ActiveNode = treeNode;
			treeNode.Selected = true;
			this.treResources.PerformAction( Infragistics.Win.UltraWinTree.UltraTreeAction.EnterEditMode, false, false );
		}

		/// <summary>
		/// Re-populates the tree without retaining the selection.
		/// </summary>
		private void PopulateResources()
		{
			this.PopulateResources( false );
		}

		/// <summary>
		/// Re-populates the tree from the resources of the application style library.
		/// </summary>
		/// <param name="retainSelection">Specifies whether to retain the selection when refreshing.</param>
		private void PopulateResources(bool retainSelection)
		{
			// We need to retain the selection so we can maintain the same reference on the ApplicationStyleLibrary dialog.
			string nameOfSelectedResource = null;
			// The name is read before the nodes and their tags are cleared; a selection is kept
			// only when exactly one node is selected.
			if (retainSelection && this.treResources.SelectedNodes.Count == 1)
			{
				ResourceSettings selectedResourceSettings = this.treResources.SelectedNodes[0].Tag as ResourceSettings;

				if (selectedResourceSettings != null)
					nameOfSelectedResource = selectedResourceSettings.Name;
			}

			this.treResources.SelectedNodes.Clear();
			this.treResources.Nodes.Clear();

			// With no library the tree is left empty.
			if (null == this.applicationStyleLibrary)
				return;

			// Re-populate tree.
			foreach ( ResourceSettings resourceSettings in this.ApplicationStyleLibrary.Resources )
			{
				UltraTreeNode treeNode = this.treResources.Nodes.Add( null, resourceSettings.Name );
				treeNode.Tag = resourceSettings;
			}

			// Restore the previously selected resource.
			if (nameOfSelectedResource != null)
			{
				// The selection is restored without raising ResourceSelected; if no resource has
				// the saved name any more, nothing is selected.
				UltraTreeNode node = this.FindTreeNode(nameOfSelectedResource);
				if (node != null)
				{
					ResourceSettings resource = node.Tag as ResourceSettings;
					this.SetSelectedResource(resource, false);
				}
			}
		}

		internal void RefreshResources()
		{
			RefreshResources(false);
		}

		/// <summary>
		/// Presents the tree items in resource settings collection.
		/// </summary>
		internal void RefreshResources(bool retainSelection)
		{
			this.PopulateResources(retainSelection);
		}

		/// <summary>
		/// Returns false and leaves the selection unchanged when no node has that name; otherwise
		/// it selects the node and raises ResourceSelected.
		/// </summary>
		internal bool SelectResource( string name )
		{
			UltraTreeNode result = this.FindTreeNode( name );

			if ( null != result )
			{
				ResourceSettings resourceSettings = result.Tag as ResourceSettings;
				this.SetSelectedResource( resourceSettings, true );
				return true;
			}
			else
				return false;
		}

		/// <summary>
		/// Records the selection and mirrors it in the tree. Tree events are switched off
		/// meanwhile, so selecting a node from code does not re-enter through
		/// treResources_AfterSelect. When the resource has no node, the early return in the try
		/// block skips the event, but finally still turns events back on and refreshes the tools. A
		/// repeated value returns before all of this.
		/// </summary>
		internal void SetSelectedResource( ResourceSettings newSelectedResource, bool fireResourceSelected )
		{
			if ( this.selectedResource == newSelectedResource )
				return;

			// Ignore incoming event requests for the resource tree.
			this.treResources.EventManager.SetEnabled( Infragistics.Win.UltraWinTree.TreeEventIds.All, false );

			try
			{
				if ( null == newSelectedResource )
				{
					this.selectedResource = newSelectedResource;
					this.treResources.SelectedNodes.Clear();
				}
				else
				{
					UltraTreeNode treeNode = this.FindTreeNode( newSelectedResource );
					if ( null == treeNode )
						return;

					this.selectedResource = newSelectedResource;
					// The active node and scroll position are changed only when the node is not
					// already selected, for example when this call comes from the tree's own
					// AfterSelect.
					if ( !treeNode.Selected )
					{
						this.treResources.ActiveNode = treeNode;
						treeNode.Selected = true;
						treeNode.BringIntoView();
					}
				}

				if ( fireResourceSelected )
					this.OnResourceSelected();
			}
			finally
			{
				// Resume the events requests.
				this.treResources.EventManager.SetEnabled( Infragistics.Win.UltraWinTree.TreeEventIds.All, true );

				// Restore to existing settings.
				this.EnableControls();
			}
		}

		/// <summary>
		/// Only the top-level nodes are visited, which covers every node because the tree is flat.
		/// </summary>
		internal void UpdateReferences()
		{
			this.UpdateReferences( this.treResources.Nodes );
		}

		#endregion Public/Internal

		#region Protected
		/// <summary>
		/// Used for localizing any string used.
		/// </summary>
		internal override void LocalizeStrings()
		{
			// Replaces the designer captions and tooltips with localized strings, looked up by the
			// same tool keys.
			base.LocalizeStrings ();
			this.ultraToolbarsManager1.Tools[ "Add new" ].SharedProps.Caption = SR.GetString( "ResourceTree_Button_AddNewResource" );
			this.ultraToolbarsManager1.Tools[ "Remove" ].SharedProps.Caption = SR.GetString( "ResourceTree_Button_RemoveResource" );
			this.ultraToolbarsManager1.Tools[ "Rename" ].SharedProps.Caption = SR.GetString( "ResourceTree_Button_RenameResource" );
			this.ultraToolbarsManager1.Tools[ "Import" ].SharedProps.Caption = SR.GetString( "ResourceTree_Button_ImportResources" );
			this.ultraToolbarsManager1.Tools[ "Export" ].SharedProps.Caption = SR.GetString( "ResourceTree_Button_ExportResources" );
			this.ultraToolbarsManager1.Tools[ "Import" ].SharedProps.ToolTipText = SR.GetString( "ResourceTree_Button_ImportResourcesTip" );
			this.ultraToolbarsManager1.Tools[ "Export" ].SharedProps.ToolTipText = SR.GetString( "ResourceTree_Button_ExportResourcesTip" ); 
		}
		#endregion // Protected

		#region Private

		/// <summary>
		/// Single selection is what lets treResources_AfterSelect and treResources_BeforeDelete
		/// read only the first node; the ascending sort places new and renamed nodes in
		/// alphabetical order.
		/// </summary>
		private void InitializeUI()
		{
			this.treResources.Dock = DockStyle.Fill;
			this.treResources.Override.SelectionType = Infragistics.Win.UltraWinTree.SelectType.Single;
			this.treResources.HideSelection = false;
			this.treResources.Override.LabelEdit = Infragistics.Win.DefaultableBoolean.True;
			this.treResources.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.True;
			this.treResources.ScrollBounds = Infragistics.Win.UltraWinTree.ScrollBounds.ScrollToFill;
			this.treResources.Override.Sort = Infragistics.Win.UltraWinTree.SortType.Ascending;

			this.EnableControls();
		}

		/// <summary>
		/// Replaces each tag with the library's resource of the same name, and copies it straight
		/// into selectedResource for the selected node without raising ResourceSelected.
		/// </summary>
		private void UpdateReferences( TreeNodesCollection nodes )
		{
			// The application style library can theoretically change at design time, so we have to update 
			// the dependent objects as well. Otherwise, we get nuked references if the user
			// imports from a second application style library file.
			foreach ( UltraTreeNode node in nodes )
			{
				ResourceSettings oldResourceSettings = node.Tag as ResourceSettings;
				
				if ( null == oldResourceSettings )
					continue;

				node.Tag = this.ApplicationStyleLibrary.Resources[ oldResourceSettings.Name ];

				// Update the selected node.
				if ( node.Selected )
					this.selectedResource = node.Tag as ResourceSettings;
			}
		}

		#endregion Private

		#endregion // Non-Static Methods

		#region Events

		#region ResourceSelected
		internal event System.EventHandler ResourceSelected;

		/// <summary>
		/// The event carries empty arguments, so handlers read SelectedResource to learn the new
		/// selection.
		/// </summary>
		protected virtual void OnResourceSelected()
		{
			if ( null != this.ResourceSelected )
				this.ResourceSelected( this, EventArgs.Empty );
		}
		#endregion // ResourceSelected
		
		#endregion // Events

		#region Event handlers.
		/// <summary>
		/// Assigns through the property, so a change raises ResourceSelected and refreshes the
		/// tools.
		/// </summary>
		private void treResources_AfterSelect( object sender, Infragistics.Win.UltraWinTree.SelectEventArgs e )
		{
			// No selection remove selected resource settings.
			if ( e.NewSelections.Count == 0 )
			{
				this.SelectedResource = null;
			}
			else
			{
				this.SelectedResource = (ResourceSettings)e.NewSelections[0].Tag;
			}
		}

		/// <summary>
		/// The rename is delegated to AppStylistSupport; when it fails, the node text goes back to
		/// the original and the edit is cancelled, so the tree and the library keep the same name.
		/// </summary>
		private void treResources_ValidateLabelEdit(object sender, Infragistics.Win.UltraWinTree.ValidateLabelEditEventArgs e)
		{
			ResourceSettings resourceSettings = e.Node.Tag as ResourceSettings;
			if ( null == resourceSettings )
				return;

			bool success = this.AppStylistSupport.RenameResource( resourceSettings, e.LabelEditText );
			if ( !success )
			{
				e.Node.Text = e.OriginalText;
				e.Cancel = true;

			}
		}

		private void ultraToolbarsManager1_BeforeToolbarListDropdown(object sender, Infragistics.Win.UltraWinToolbars.BeforeToolbarListDropdownEventArgs e)
		{
			// Cancels every toolbar list dropdown.
			e.Cancel = true;
		}

		/// <summary>
		/// Remove runs the tree's own delete, so the confirmation and the library deletion happen
		/// in treResources_BeforeDelete. Import rebuilds the tree and keeps the selection; Export
		/// changes nothing and needs no refresh.
		/// </summary>
		private void ultraToolbarsManager1_ToolClick(object sender, Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e)
		{
			// Execute tree node actions.
			switch ( e.Tool.Key )
			{
				case "Add new":

					this.NewResource();
					break;

				case "Remove":

					this.treResources.PerformAction( UltraTreeAction.DeleteSelectedNodes, false, false );
					break;

				case "Rename":

					this.treResources.PerformAction( UltraTreeAction.EnterEditMode, false, false );
					break;

				case "Import":

					this.AppStylistSupport.ImportResources();
					this.RefreshResources( true );
					break;

				case "Export":

					this.AppStylistSupport.ExportResources();
					break;

				case "Create Copy":

					this.CreateCopy();
					break;
			}
		}

		/// <summary>
		/// With single selection only the first node is read. The built-in prompt is replaced by a
		/// localized Yes/No box. Yes deletes the resource through AppStylistSupport before the tree
		/// removes the node; No cancels, so the node and the resource both remain.
		/// </summary>
		private void treResources_BeforeDelete(object sender, Infragistics.Win.UltraWinTree.BeforeNodesDeletedEventArgs e)
		{
			ResourceSettings oldResourceSettings = (ResourceSettings)e.Nodes[ 0 ].Tag;

			// Customize the prompt message.
			e.DisplayPromptMsg = false;
			string caption = LocalizedStrings.PromptToDeleteResourceDialogTitle;
			string msg = string.Format( LocalizedStrings.PromptToDeleteResourceDialogText, oldResourceSettings.Name);
			DialogResult result = MessageBox.Show( this, msg, caption, MessageBoxButtons.YesNo );

			if ( DialogResult.Yes == result )
			{
				this.DeleteResource( oldResourceSettings );
			}
			else
				e.Cancel = true;
		}

		/// <summary>
		/// A right-click selects the node under the pointer, so the context menu acts on that node;
		/// a click on empty space clears the selection.
		/// </summary>
		private void treResources_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Right)
			{
				UltraTreeNode node = this.treResources.GetNodeFromPoint(e.X, e.Y);
			
				if (node != null)
				{
					this.treResources.ActiveNode = node;
					node.Selected = true;
				}
				else
					this.treResources.SelectedNodes.Clear();
			}
		}

		#endregion Event handlers.
	}
}
