/*
 * Drives the TabbedColorSelectorDropDown on a shown form with xUnit, counting its ColorChanged
 * events in changes. The popup is one static TabbedColorSelector shared by every drop-down. Open
 * hands a drop-down's UltraDropDownButton to Ui.Click and returns that shared instance. Dispose
 * discards the shared instance after each test, so the next test starts with a new one. The tests
 * cover committing by a click or a typed name, closing without a change, sharing between two
 * drop-downs, the designer's size rules, and the data and draw filters used with the control.
 */
using System;
using System.ComponentModel.Design;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Infragistics.Win;
using Infragistics.Win.AppStyling.Runtime;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinListView;
using Xunit;

namespace Tests
{
	/// <summary>
	/// The color drop-down as the dialog joins it, and its shared selector.
	/// </summary>
	public sealed class ColorTests : IDisposable
	{
		private readonly TabbedColorSelectorDropDown dropDown = new TabbedColorSelectorDropDown();
		private readonly Form form;
		private int changes;

		public ColorTests()
		{
			this.dropDown.ColorChanged += delegate { this.changes++; };
			this.form = Ui.Show(this.dropDown);
		}

		public void Dispose()
		{
			this.form.Dispose();
			TabbedColorSelectorDropDown.DisposeSharedTabbedColorSelector();
		}

		private static TabbedColorSelector Open(TabbedColorSelectorDropDown dropDown)
		{
			Ui.Click(Ui.Find<UltraDropDownButton>(dropDown), MouseButtons.Left, 5, 5);
			return TabbedColorSelectorDropDown.SharedTabbedColorSelector;
		}

		/// <summary>
		/// Each tab page holds its list view as its first control; the tests expect tab 0 to list
		/// the web colors and tab 1 to hold SystemColors.Control.
		/// </summary>
		private static UltraListView Tab(TabbedColorSelector selector, int index)
		{
			return (UltraListView)Ui.Find<TabControl>(selector).TabPages[index].Controls[0];
		}

		/// <summary>
		/// Clicks the first color of the web colors tab, Transparent, shown first when no web
		/// color is selected.
		/// </summary>
		private static void ClickFirstWebColor(TabbedColorSelector selector)
		{
			Ui.Click(Tab(selector, 0), MouseButtons.Left, 5, 3);
		}

		/// <summary>
		/// The drop-down starts at SystemColors.Control, which the selector shows and marks as the
		/// active item on tab 1. One click on a color both hides the popup and commits it, raising
		/// ColorChanged exactly once.
		/// </summary>
		[Fact]
		public void AClickOnAColorClosesThePopupAndSetsTheColor()
		{
			TabbedColorSelector selector = Open(this.dropDown);
			Assert.True(selector.Visible);
			Assert.Equal(SystemColors.Control, selector.Color);
			Assert.Equal(SystemColors.Control, Tab(selector, 1).ActiveItem.Tag);
			ClickFirstWebColor(selector);
			Assert.False(selector.Visible);
			Assert.Equal(Color.Transparent, this.dropDown.Color);
			Assert.Equal(1, this.changes);
		}

		[Fact]
		public void TheButtonShowsTheColorAndKeepsTheControlsSize()
		{
			this.dropDown.Color = Color.Red;
			UltraDropDownButton button = Ui.Find<UltraDropDownButton>(this.dropDown);
			Bitmap bitmap = new Bitmap(button.Width, button.Height);
			button.DrawToBitmap(bitmap, new Rectangle(Point.Empty, button.Size));
			// Samples the pixel 12 in from the left at mid-height, which must carry the color that
			// was just set.
			Assert.Equal(Color.Red.ToArgb(), bitmap.GetPixel(12, button.Height / 2).ToArgb());
			this.dropDown.ResetColor();
			Assert.Equal(SystemColors.Control, this.dropDown.Color);
			Assert.Equal(2, this.changes);
			this.dropDown.Size = new Size(320, 104);
			// Whatever size is asked for, the control keeps the size of its button.
			Assert.Equal(button.Size, this.dropDown.Size);
		}

		[Fact]
		public void EscapeOrAClickOutsideClosesWithNoChangeAndTheNextCommitIsHandledOnce()
		{
			TabbedColorSelector selector = Open(this.dropDown);
			bool cancelled = false;
			selector.ColorSelectionCancelled += delegate { cancelled = true; };
			// Escape in the selector's combo box cancels: it raises ColorSelectionCancelled and
			// hides the popup.
			Ui.Key(Ui.Find<ComboBox>(selector), Keys.Escape);
			Assert.True(cancelled);
			Assert.False(selector.Visible);
			Open(this.dropDown);
			((ToolStripDropDown)selector.Parent).Close(ToolStripDropDownCloseReason.AppClicked);
			Assert.False(selector.Visible);
			Assert.Equal(0, this.changes);
			Open(this.dropDown);
			ClickFirstWebColor(selector);
			// After two cancelled openings, a commit still counts as 1 and not more.
			Assert.Equal(1, this.changes);
		}

		[Fact]
		public void TwoDropDownsShareTheSelectorAndOnlyTheOpenerChanges()
		{
			TabbedColorSelectorDropDown other = new TabbedColorSelectorDropDown();
			other.Color = SystemColors.Window;
			other.Location = new Point(0, 100);
			this.form.Controls.Add(other);
			// The shared selector opens with the opener's color, and a commit goes only to the
			// opener. When the first drop-down reopens it, the same instance takes that
			// drop-down's color again.
			TabbedColorSelector selector = Open(other);
			Assert.Equal(SystemColors.Window, selector.Color);
			ClickFirstWebColor(selector);
			Assert.Equal(Color.Transparent, other.Color);
			Assert.Equal(SystemColors.Control, this.dropDown.Color);
			Assert.Equal(0, this.changes);
			Assert.Same(selector, Open(this.dropDown));
			Assert.Equal(SystemColors.Control, selector.Color);
		}

		[Fact]
		public void ATypedColorNameIsCommittedAndOtherTextIsNot()
		{
			TabbedColorSelector selector = Open(this.dropDown);
			ComboBox text = Ui.Find<ComboBox>(selector);
			text.Text = "Nonsense";
			Ui.Key(text, Keys.Enter);
			// Text that names no color is not committed, so the popup stays open and nothing
			// changes; a known name such as Red closes the popup and commits.
			Assert.True(selector.Visible);
			Assert.Equal(0, this.changes);
			text.Text = "Red";
			Ui.Key(text, Keys.Enter);
			Assert.False(selector.Visible);
			Assert.Equal(Color.Red, this.dropDown.Color);
		}

		[Fact]
		public void TheDesignerRefusesResizing()
		{
			IDesignerHost host = (IDesignerHost)new DesignSurface(typeof(UserControl)).GetService(typeof(IDesignerHost));
			ControlDesigner designer = (ControlDesigner)host.GetDesigner(host.CreateComponent(typeof(TabbedColorSelectorDropDown)));
			// No edge may be sizeable, yet the control must stay moveable.
			Assert.Equal(SelectionRules.None, designer.SelectionRules & SelectionRules.AllSizeable);
			Assert.Equal(SelectionRules.Moveable, designer.SelectionRules & SelectionRules.Moveable);
		}

		[Fact]
		public void DisposingTheSharedSelectorLetsTheNextUseMakeANewOne()
		{
			TabbedColorSelector first = TabbedColorSelectorDropDown.SharedTabbedColorSelector;
			TabbedColorSelectorDropDown.DisposeSharedTabbedColorSelector();
			Assert.True(first.IsDisposed);
			Assert.NotSame(first, TabbedColorSelectorDropDown.SharedTabbedColorSelector);
			Assert.False(Ui.Find<UltraListView>(TabbedColorSelectorDropDown.SharedTabbedColorSelector).UseAppStyling);
		}

		[Fact]
		public void TheDataFilterMakesColorsOnlyOfColorNamesGoingToTheOwner()
		{
			IEditorDataFilter filter = new ColorPickerDataFilter();
			EditorDataFilterConvertArgs args = new EditorDataFilterConvertArgs(ConversionDirection.EditorToOwner, "Red");
			// Going from editor to owner, a color name becomes a Color and the args are marked
			// handled.
			Assert.Equal(Color.Red, filter.Convert(args));
			Assert.True(args.Handled);
			foreach (EditorDataFilterConvertArgs other in new[]
				{
					new EditorDataFilterConvertArgs(ConversionDirection.EditorToOwner, "Nonsense"),
					new EditorDataFilterConvertArgs(ConversionDirection.OwnerToEditor, "Red"),
				})
			{
				// An unknown name, or the other direction, passes the very same value object back
				// and leaves the args unhandled.
				Assert.Same(other.Value, filter.Convert(other));
				Assert.False(other.Handled);
			}
		}

		[Fact]
		public void TheDrawFiltersPaintColorBoxesOnlyOnTheirElementsAndPhases()
		{
			TabbedColorSelectorDropDown.SharedTabbedColorSelector.Color = Color.Red;
			this.dropDown.Color = Color.Blue;
			UltraListViewItem item = new UltraListViewItem("Lime");
			item.Tag = Color.Lime;
			Rectangle rect = new Rectangle(0, 0, 20, 20);
			// Each case holds a filter, the element it draws on, the phase it handles and the
			// color it must paint: the selector's Red for the color box, the item's Lime tag for
			// the list view image, and the drop-down's Blue for the button image.
			var cases = new[]
			{
				Tuple.Create((IUIElementDrawFilter)new ColorPickerDrawFilter(TabbedColorSelectorDropDown.SharedTabbedColorSelector), (UIElement)new ColorBoxUIElement(null, rect, null), DrawPhase.BeforeDrawElement, Color.Red),
				Tuple.Create((IUIElementDrawFilter)new ListViewDrawFilter(), (UIElement)new ImageUIElement(null, rect, item), DrawPhase.AfterDrawElement, Color.Lime),
				Tuple.Create((IUIElementDrawFilter)new UltraDropDownButtonDrawFilter(this.dropDown), (UIElement)new ImageAndTextUIElement.ImageAndTextDependentImageUIElement(null, rect, null), DrawPhase.AfterDrawElement, Color.Blue),
			};
			foreach (var filterCase in cases)
			{
				Bitmap bitmap = new Bitmap(20, 20);
				using (Graphics graphics = Graphics.FromImage(bitmap))
				{
					UIElementDrawParams other = new UIElementDrawParams(new UIElement(null, rect, null), graphics, new AppearanceData());
					// A plain UIElement is not one the filter draws on, so it asks for no phase.
					Assert.Equal(DrawPhase.None, filterCase.Item1.GetPhasesToFilter(ref other));
					UIElementDrawParams drawParams = new UIElementDrawParams(filterCase.Item2, graphics, new AppearanceData());
					Assert.Equal(filterCase.Item3, filterCase.Item1.GetPhasesToFilter(ref drawParams));
					Assert.True(filterCase.Item1.DrawElement(filterCase.Item3, ref drawParams));
				}
				Assert.Equal(filterCase.Item4.ToArgb(), bitmap.GetPixel(10, 10).ToArgb());
			}
		}
	}
}
