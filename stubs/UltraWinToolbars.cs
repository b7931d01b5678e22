// Stand-in for the toolkit's toolbars, which can't be had here: a manager of keyed tools whose
// toolbar shows as a row of buttons in the top dock area, and whose popup menu tools serve as
// context menus (a WinForms ContextMenuStrip), written plainly.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// The values match DockStyle's, so a dock area docks where its position says.
	/// </summary>
	public enum DockedPosition { Top = 1, Bottom, Left, Right }

	public enum RuntimeCustomizationOptions { Default, None }

	public enum ToolbarStyle { Default, VisualStudio2005 }

	public enum ToolDisplayStyle { Default, ImageOnlyOnFloating }

	public delegate void ToolClickEventHandler(object sender, ToolClickEventArgs e);

	public delegate void BeforeToolbarListDropdownEventHandler(object sender, BeforeToolbarListDropdownEventArgs e);

	public class ToolClickEventArgs : EventArgs
	{
		public ToolClickEventArgs(ToolBase tool)
		{
			this.Tool = tool;
		}

		public ToolBase Tool { get; }
	}

	public class BeforeToolbarListDropdownEventArgs : CancelEventArgs
	{
	}

	public class ToolAppearances
	{
		public AppearanceBase Appearance { get; set; }
	}

	public class SharedProps
	{
		private string caption;
		private bool enabled = true;
		private string toolTipText;

		internal event EventHandler Changed;

		public string Caption
		{
			get { return this.caption; }
			set { this.caption = value; this.OnChanged(); }
		}

		public bool Enabled
		{
			get { return this.enabled; }
			set { this.enabled = value; this.OnChanged(); }
		}

		public string ToolTipText
		{
			get { return this.toolTipText; }
			set { this.toolTipText = value; this.OnChanged(); }
		}

		public ToolAppearances AppearancesSmall { get; } = new ToolAppearances();
		public ToolAppearances AppearancesLarge { get; } = new ToolAppearances();

		private void OnChanged()
		{
			if (this.Changed != null)
				this.Changed(this, EventArgs.Empty);
		}
	}

	public class InstanceProps
	{
		public bool IsFirstInGroup { get; set; }
	}

	public abstract class ToolBase
	{
		protected ToolBase(string key)
		{
			this.Key = key;
		}

		public string Key { get; }
		public SharedProps SharedProps { get; } = new SharedProps();
		public InstanceProps InstanceProps { get; } = new InstanceProps();
	}

	public class ButtonTool : ToolBase
	{
		public ButtonTool(string key) : base(key) { }
	}

	public class PopupMenuTool : ToolBase
	{
		public PopupMenuTool(string key) : base(key) { }

		public ToolsCollection Tools { get; } = new ToolsCollection();
	}

	public class ToolsCollection : IEnumerable
	{
		private readonly List<ToolBase> tools = new List<ToolBase>();

		public ToolBase this[string key]
		{
			get { return this.tools.Find(tool => tool.Key == key); }
		}

		public void AddRange(ToolBase[] tools)
		{
			this.tools.AddRange(tools);
		}

		public IEnumerator GetEnumerator()
		{
			return this.tools.GetEnumerator();
		}
	}

	public class UltraToolbar
	{
		public UltraToolbar(string key)
		{
			this.Key = key;
		}

		public string Key { get; }
		public int DockedColumn { get; set; }
		public int DockedRow { get; set; }
		public ToolbarSettings Settings { get; } = new ToolbarSettings();
		public string Text { get; set; }
		public ToolsCollection Tools { get; } = new ToolsCollection();
	}

	public class ToolbarSettings
	{
		public ToolDisplayStyle ToolDisplayStyle { get; set; }
		public AppearanceBase HotTrackAppearance { get; set; }
	}

	public class MenuSettings
	{
		public AppearanceBase Appearance { get; set; }
		public AppearanceBase HotTrackAppearance { get; set; }
		public AppearanceBase IconAreaAppearance { get; set; }
	}

	public class UltraToolbarsManager : Component, ISupportInitialize
	{
		internal readonly List<UltraToolbarsDockArea> DockAreas = new List<UltraToolbarsDockArea>();

		public UltraToolbarsManager(IContainer container)
		{
			container.Add(this);
		}

		public AppearanceBase Appearance { get; set; }
		public int DesignerFlags { get; set; }
		public AppearanceBase DockAreaAppearance { get; set; }
		public Control DockWithinContainer { get; set; }
		public Color ImageTransparentColor { get; set; }
		public bool LockToolbars { get; set; }
		public MenuSettings MenuSettings { get; } = new MenuSettings();
		public RuntimeCustomizationOptions RuntimeCustomizationOptions { get; set; }
		public int ShowFullMenusDelay { get; set; }
		public bool ShowQuickCustomizeButton { get; set; }
		public ToolbarStyle Style { get; set; }
		public List<UltraToolbar> Toolbars { get; } = new List<UltraToolbar>();
		public ToolbarSettings ToolbarSettings { get; } = new ToolbarSettings();
		public ToolsCollection Tools { get; } = new ToolsCollection();
		public DefaultableBoolean UseFlatMode { get; set; }
		public DefaultableBoolean UseOsThemes { get; set; }

		public event ToolClickEventHandler ToolClick;
		public event BeforeToolbarListDropdownEventHandler BeforeToolbarListDropdown;

		public void BeginInit() { }

		/// <summary>
		/// The toolbars and tools are all in place now, so the dock areas show them.
		/// </summary>
		public void EndInit()
		{
			foreach (UltraToolbarsDockArea dockArea in this.DockAreas)
				dockArea.ShowTools(this);
		}

		/// <summary>
		/// A right click on the control opens the popup menu tool's tools as a context menu.
		/// The menu is built each time it opens, because the tools may not exist yet when this is
		/// called and their captions and states change.
		/// </summary>
		public void SetContextMenuUltra(Control control, string popupMenuKey)
		{
			ContextMenuStrip menu = new ContextMenuStrip();
			menu.Opening += delegate (object sender, CancelEventArgs e)
			{
				menu.Items.Clear();
				PopupMenuTool popupMenu = this.Tools[popupMenuKey] as PopupMenuTool;
				if (popupMenu != null)
				{
					foreach (ToolBase tool in popupMenu.Tools)
					{
						ToolBase shared = this.GetSharedTool(tool);
						ToolStripItem item = menu.Items.Add(shared.SharedProps.Caption);
						item.Enabled = shared.SharedProps.Enabled;
						item.Click += delegate { this.OnToolClick(shared); };
					}
				}
				e.Cancel = menu.Items.Count == 0;
			};
			control.ContextMenuStrip = menu;
		}

		/// <summary>
		/// A tool on a toolbar or menu shows the captions and state of the manager's tool with the
		/// same key.
		/// </summary>
		internal ToolBase GetSharedTool(ToolBase tool)
		{
			return this.Tools[tool.Key] ?? tool;
		}

		internal void OnToolClick(ToolBase tool)
		{
			if (this.ToolClick != null)
				this.ToolClick(this, new ToolClickEventArgs(tool));
		}
	}

	/// <summary>
	/// Shows the toolbars docked at its position as rows of buttons. Toolbars dock at the top,
	/// the only position this stand-in supports.
	/// </summary>
	public class UltraToolbarsDockArea : FlowLayoutPanel
	{
		private readonly ToolTip toolTip = new ToolTip();
		private DockedPosition dockedPosition;
		private UltraToolbarsManager toolbarsManager;

		public DockedPosition DockedPosition
		{
			get { return this.dockedPosition; }
			set
			{
				this.dockedPosition = value;
				this.Dock = (DockStyle)value;
			}
		}

		public UltraToolbarsManager ToolbarsManager
		{
			get { return this.toolbarsManager; }
			set
			{
				this.toolbarsManager = value;
				value.DockAreas.Add(this);
			}
		}

		internal void ShowTools(UltraToolbarsManager manager)
		{
			if (this.dockedPosition != DockedPosition.Top)
				return;

			foreach (UltraToolbar toolbar in manager.Toolbars)
			{
				foreach (ToolBase tool in toolbar.Tools)
				{
					ToolBase shared = manager.GetSharedTool(tool);
					Button button = new Button();
					button.AutoSize = true;
					button.AutoSizeMode = AutoSizeMode.GrowAndShrink;
					button.FlatStyle = FlatStyle.Flat;
					button.Click += delegate { manager.OnToolClick(shared); };
					EventHandler update = delegate
					{
						button.Text = shared.SharedProps.Caption;
						button.Enabled = shared.SharedProps.Enabled;
						this.toolTip.SetToolTip(button, shared.SharedProps.ToolTipText);
					};
					shared.SharedProps.Changed += update;
					update(null, EventArgs.Empty);
					this.Controls.Add(button);
				}
			}
		}
	}
}
