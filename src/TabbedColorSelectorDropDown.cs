/*
 * Shows a drop-down button whose image area is painted with the current color, and opens a single
 * TabbedColorSelector, shared by all instances, as its popup. When the button drops down, the
 * instance copies its color into the shared selector and subscribes to the selector's commit and
 * cancel events. When it closes up, it unsubscribes, so only the instance whose popup is open
 * reacts. A commit copies the selector's color back through the Color property, which repaints the
 * button and raises ColorChanged. SetBoundsCore pins the control's size to the button's size, and
 * the designer removes the resize handles to match.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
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
    ///	A control consisting of a drop-down button with a color preview. When the button
    /// is clicked, it displays an instance of a <see cref="TabbedColorSelector"/>
    /// containing our color selection logic
    /// </summary>
	[Designer(typeof(TabbedColorSelectorDropDownDesigner), typeof(IDesigner))]
    internal class TabbedColorSelectorDropDown : AppStylingControlBase
    {
        private Infragistics.Win.Misc.UltraDropDownButton ultraDropDownButton1;
        private Infragistics.Win.Misc.UltraPopupControlContainer ultraPopupControlContainer1;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Created lazily by SharedTabbedColorSelector and reused by every instance;
        /// DisposeSharedTabbedColorSelector is the only code here that disposes it.
        /// </summary>
        private static TabbedColorSelector sharedTabbedColorSelector;

		/// <summary>
		/// The default value; ShouldSerializeColor and ResetColor compare against and restore this
		/// same value, so all three must change together.
		/// </summary>
		private Color color = System.Drawing.SystemColors.Control;

        /// <summary>
        /// Constructor
        /// </summary>
        public TabbedColorSelectorDropDown()
        {
            // InitializeComponent must run first because InitializeUI configures the button and
            // popup container it creates.
            InitializeComponent();
            InitializeUI();
        }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(TabbedColorSelectorDropDown));
			Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
			this.ultraDropDownButton1 = new Infragistics.Win.Misc.UltraDropDownButton();
			this.ultraPopupControlContainer1 = new Infragistics.Win.Misc.UltraPopupControlContainer(this.components);
			this.SuspendLayout();
			// 
			// ultraDropDownButton1
			// 
			appearance1.BorderColor = System.Drawing.Color.Transparent;
			appearance1.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance1.ImageBackground")));
			appearance1.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(6, 3, 6, 3);
			appearance1.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
			this.ultraDropDownButton1.Appearance = appearance1;
			this.ultraDropDownButton1.BackColor = System.Drawing.Color.Transparent;
			this.ultraDropDownButton1.ButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatBorderless;
			appearance2.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance2.ImageBackground")));
			appearance2.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(6, 3, 6, 3);
			appearance2.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
			this.ultraDropDownButton1.HotTrackAppearance = appearance2;
			this.ultraDropDownButton1.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
			this.ultraDropDownButton1.Name = "ultraDropDownButton1";
			appearance3.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance3.ImageBackground")));
			appearance3.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(6, 3, 6, 3);
			appearance3.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
			this.ultraDropDownButton1.PressedAppearance = appearance3;
			this.ultraDropDownButton1.ShowFocusRect = false;
			this.ultraDropDownButton1.ShowOutline = false;
			this.ultraDropDownButton1.Size = new System.Drawing.Size(40, 24);
			this.ultraDropDownButton1.Style = Infragistics.Win.Misc.SplitButtonDisplayStyle.DropDownButtonOnly;
			this.ultraDropDownButton1.TabIndex = 0;
			this.ultraDropDownButton1.UseAppStyling = false;
			this.ultraDropDownButton1.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
			this.ultraDropDownButton1.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
			this.ultraDropDownButton1.ClosedUp += new System.EventHandler(this.ultraDropDownButton1_ClosedUp);
			this.ultraDropDownButton1.DroppingDown += new System.ComponentModel.CancelEventHandler(this.ultraDropDownButton1_DroppingDown);
			// 
			// TabbedColorSelectorDropDown
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.ultraDropDownButton1});
			this.Name = "TabbedColorSelectorDropDown";
			this.Size = new System.Drawing.Size(320, 104);
			this.ResumeLayout(false);

		}
		#endregion

        /// <summary>
        /// Initializes the UI for the control
        /// </summary>
        private void InitializeUI()
        {
            this.ultraDropDownButton1.AutoSize = true;

			AppearanceBase appearance = this.ultraDropDownButton1.Appearance;
			appearance.Image = TabbedColorSelector.PlaceHolderImage;
			appearance.ImageVAlign = VAlign.Middle;
			appearance.ImageHAlign = HAlign.Center;

			// Sizing the image to the placeholder and then the button to its PreferredSize fixes
			// the button's size, and through SetBoundsCore the whole control's size.
			this.ultraDropDownButton1.ImageSize = TabbedColorSelector.PlaceHolderImage.Size;
			this.ultraDropDownButton1.Size = this.ultraDropDownButton1.PreferredSize;

			// The placeholder image only reserves space; this filter paints the current Color over
			// it each time the image element draws.
			this.ultraDropDownButton1.DrawFilter = new UltraDropDownButtonDrawFilter(this);

			// Reading SharedTabbedColorSelector creates the selector on first use, so every
			// instance's popup container points at the same selector.
			this.ultraPopupControlContainer1.PopupControl = TabbedColorSelectorDropDown.SharedTabbedColorSelector;
			this.ultraDropDownButton1.PopupItem = this.ultraPopupControlContainer1;
        }


        #region Private/Internal Methods

        /// <summary>
        /// Static method to dispose of the shared tabbed color selector.
        /// </summary>
        public static void DisposeSharedTabbedColorSelector()
        {
            // A second call finds null and does nothing; the next read of
            // SharedTabbedColorSelector then builds a fresh selector.
            if (sharedTabbedColorSelector != null)
            {
                sharedTabbedColorSelector.Dispose();
                sharedTabbedColorSelector = null;
            }
        }

        /// <summary>
        /// Hooks up our event handlers
        /// </summary>
        private void HookSharedTabbedColorSelectorEvents()
        {
            // Called from DroppingDown and undone in ClosedUp; if the pairing is broken, an
            // instance whose popup is closed would also take commits made from another instance's
            // popup, because the selector is static.
            TabbedColorSelectorDropDown.SharedTabbedColorSelector.ColorSelectionCommitted += new ColorSelectionCommittedEventHandler(SharedTabbedColorSelector_ColorSelectionCommitted);
            TabbedColorSelectorDropDown.SharedTabbedColorSelector.ColorSelectionCancelled += new ColorSelectionCancelledEventHandler(SharedTabbedColorSelector_ColorSelectionCancelled);
        }

        /// <summary>
        /// Unhooks our event handlers
        /// </summary>
        private void UnHookSharedTabbedColorSelectorEvents()
        {
            // Removal works with a new delegate because delegates compare equal by target and
            // method.
            TabbedColorSelectorDropDown.SharedTabbedColorSelector.ColorSelectionCommitted -= new ColorSelectionCommittedEventHandler(SharedTabbedColorSelector_ColorSelectionCommitted);
            TabbedColorSelectorDropDown.SharedTabbedColorSelector.ColorSelectionCancelled -= new ColorSelectionCancelledEventHandler(SharedTabbedColorSelector_ColorSelectionCancelled);
        }

        /// <summary>
        /// Exposes the currently selected color
        /// </summary>
        internal Color Color
        {
            get
            {
                return this.color;
            }
            set
            {
                // There is no equality check, so assigning the same color still repaints and
                // raises ColorChanged.
                this.color = value;

				// Dirtying the child elements and refreshing makes the button redraw, so
				// UltraDropDownButtonDrawFilter paints the new value.
				this.ultraDropDownButton1.MainUIElement.DirtyChildElements(true);
				this.ultraDropDownButton1.Refresh();
                
				this.OnColorChanged(this.color);
            }

        }

		/// <summary>
		/// Indicates if the control should serialize its Color value
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeColor
		{
			// Color equality also compares names, so an ARGB color with the same value as
			// SystemColors.Control still counts as non-default.
			get { return this.color != System.Drawing.SystemColors.Control; }
		}

		/// <summary>
		/// Called to reset the value of Color
		/// </summary>
		internal void ResetColor()
		{
			// Goes through the property setter, so the button repaints and ColorChanged is raised,
			// as with any other assignment.
			this.Color = System.Drawing.SystemColors.Control;
		}

		/// <summary>
		/// Returns the shared TabbedColorSelector control that
		/// is used by all instances of TabbedColorSelectorDropDown
		/// </summary>
        internal static TabbedColorSelector SharedTabbedColorSelector
        {
            get
            {
                if (sharedTabbedColorSelector == null)
                {
                    sharedTabbedColorSelector = new TabbedColorSelector();
                    // App styling is disabled once, when the selector is created, not on every
                    // access.
                    DisableAllAppStyling(sharedTabbedColorSelector);
                }

                return TabbedColorSelectorDropDown.sharedTabbedColorSelector;
            }
        }
        #endregion

		/// <summary>
		/// Override - force width, height as needed since all other calls
		/// to set width (and height?) will determine the widdth of the
		/// inner drop down button
		/// </summary>
		/// <param name="x"></param>
		/// <param name="y"></param>
		/// <param name="width"></param>
		/// <param name="height"></param>
		/// <param name="specified"></param>
		protected override void SetBoundsCore(
			int x, 
			int y, 
			int width, 
			int height, 
			BoundsSpecified specified) 
		{
			// The requested width and height are ignored and replaced by the button's size; for
			// example, the 320x104 size set in InitializeComponent ends up as the button's size.
			// Only the x and y values are kept.
			base.SetBoundsCore(
				x,
				y,
				this.ultraDropDownButton1.Width,
				this.ultraDropDownButton1.Height,
				specified);
		}

        #region Event Handlers

        private void SharedTabbedColorSelector_ColorSelectionCommitted(object sender, ColorSelectionCommittedEventArgs e)
        {
            // Reactivate the owning form when the TabbedColorSelector closes
            Form topFormOnTabbedColorSelector = this.FindForm();
            if (topFormOnTabbedColorSelector != null)
                topFormOnTabbedColorSelector.Activate();

            // The TabbedColorSelector is going to close
            this.ultraDropDownButton1.CloseUp();

			TabbedColorSelector selector = sender as TabbedColorSelector;
			// Assigning through the property repaints the button and raises ColorChanged with the
			// committed color.
			this.Color = selector.Color;
        }

        private void SharedTabbedColorSelector_ColorSelectionCancelled(object sender, ColorSelectionCancelledEventArgs e)
        {
            // Only closes the popup; Color is left unchanged, so the button keeps the color it had
            // before dropping down.
            e.Handled = true;
            this.ultraDropDownButton1.CloseUp();
        }

        private void ultraDropDownButton1_DroppingDown(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The shared selector may still hold the color from the last instance that opened it,
            // so this instance's color is loaded and selected on the tabs before the popup shows.
            // The handlers are then attached last.
            TabbedColorSelectorDropDown.SharedTabbedColorSelector.Color = this.Color;
            TabbedColorSelectorDropDown.SharedTabbedColorSelector.SelectColorsOnTabs(this.Color);

            this.HookSharedTabbedColorSelectorEvents();
        }

        private void ultraDropDownButton1_ClosedUp(object sender, System.EventArgs e)
        {
            this.UnHookSharedTabbedColorSelectorEvents();
        }

        #endregion

        #region Events

        /// <summary>
        /// Raised on every assignment to Color, including commits and ResetColor.
        /// </summary>
        internal event ColorChangedEventHandler ColorChanged;

		private void OnColorChanged(Color originalColor)
		{
			// OriginalColor receives the value that was just stored, because the setter passes
			// this.color after assigning it.
			ColorSelectionCommittedEventArgs e = new ColorSelectionCommittedEventArgs(originalColor);

			ColorChangedEventHandler handler = this.ColorChanged;
			if (handler != null)
				handler(this, e);
		}

        #endregion
	}

    /// <summary>
    /// Draw filter used to inject drawing logic for drawing
    /// the UltraDropDownButton appstylist chooseColorbutton
    /// </summary>		
    internal class UltraDropDownButtonDrawFilter : IUIElementDrawFilter
    {
        /// <summary>
        /// Kept so the filter reads the drop-down's Color at paint time instead of a copy taken at
        /// construction.
        /// </summary>
        private TabbedColorSelectorDropDown tabbedColorSelectorDropDown = null;

        internal UltraDropDownButtonDrawFilter(TabbedColorSelectorDropDown tabbedColorSelectorDropDown)
        {
            this.tabbedColorSelectorDropDown = tabbedColorSelectorDropDown;
        }

        DrawPhase IUIElementDrawFilter.GetPhasesToFilter(ref UIElementDrawParams drawParams)
		{
			// Only the button's image element is filtered, and only after it draws, so the color
			// box covers the placeholder image.
			if (drawParams.Element is ImageAndTextUIElement.ImageAndTextDependentImageUIElement)
				return DrawPhase.AfterDrawElement;

            return DrawPhase.None;
		}

        bool IUIElementDrawFilter.DrawElement(DrawPhase drawPhase, ref UIElementDrawParams drawParams)
        {
            // Draw the selected color over the button image
            Utils.DrawColorBox(drawParams, this.tabbedColorSelectorDropDown.Color);
            return true;
        }
    }

    /// <summary>
    /// Designer for the TabbedColorSelectorDropDown
    /// </summary>
    internal class TabbedColorSelectorDropDownDesigner : UltraControlDesigner
    {
        public TabbedColorSelectorDropDownDesigner()
        {
        }

        public override System.Windows.Forms.Design.SelectionRules SelectionRules
        {
            get
            {
                // The control sizes itself to its button, so it
                // cannot be resized
                return base.SelectionRules & ~System.Windows.Forms.Design.SelectionRules.AllSizeable;
            }
        }
    }

}
