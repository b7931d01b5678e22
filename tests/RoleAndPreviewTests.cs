/*
 * Tests with xUnit the role properties editor, bound to a style set and a role node on a shown
 * form, along with the appearance preview and the public event argument types. The editor's
 * RolePropertyChanged handler checks that every event targets the Button style of the style set.
 * It records the property names in changed, so tests can assert which changes were raised and in
 * what order. Combos are found by name and set through their inner ComboBox.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.AppStyling;
using Infragistics.Win.AppStyling.Definitions;
using Infragistics.Win.AppStyling.Runtime;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using Xunit;

namespace Tests
{
	/// <summary>
	/// The role properties segment and the appearance preview as the dialog joins them, and the
	/// public types.
	/// </summary>
	public sealed class RoleAndPreviewTests : IDisposable
	{
		private readonly StyleSetSettings styleSet = new StyleSetSettings();
		/// <summary>
		/// A role that supports both border and button style, so both combos can be enabled.
		/// </summary>
		private readonly RoleNode both = new RoleNode("Button", SupportedRoleProperties.BorderStyle | SupportedRoleProperties.ButtonStyle);
		private readonly UIRolePropertiesEditor editor = new UIRolePropertiesEditor();
		private readonly List<string> changed = new List<string>();
		private readonly Form form;

		public RoleAndPreviewTests()
		{
			this.editor.AppStylistSupport = new AppStylistSupport(new ApplicationStyleLibrary());
			this.editor.RolePropertyChanged += delegate (object sender, RolePropertyChangedEventArgs e)
			{
				Assert.Same(this.Style, e.Target);
				this.changed.Add(e.PropertyName);
			};
			this.form = Ui.Show(this.editor);
		}

		public void Dispose()
		{
			this.form.Dispose();
		}

		private StyleSettings Style
		{
			// The handler compares targets with Assert.Same, so every read must return the same
			// style object.
			get { return this.styleSet.RoleStyles.GetStyle("Button", true); }
		}

		private UltraComboEditor Combo(string name)
		{
			return Ui.Find<UltraComboEditor>(this.editor, combo => combo.Name == name);
		}

		private void Choose(string name, object value)
		{
			ComboBox list = Ui.Find<ComboBox>(this.Combo(name));
			// Picks the item whose DataValue equals the value; Single fails if there is none or
			// more than one.
			list.SelectedItem = list.Items.Cast<ValueListItem>().Single(item => item.DataValue.Equals(value));
		}

		private void AssertCombos(object border, object button, bool borderEnabled, bool buttonEnabled)
		{
			Assert.Equal(new[] { border, button, borderEnabled, buttonEnabled }, new object[]
				{
					this.Combo("cboBorderStyle").Value, this.Combo("cboButtonStyle").Value,
					this.Combo("cboBorderStyle").Enabled, this.Combo("cboButtonStyle").Enabled,
				});
		}

		[Fact]
		public void ShowsAndSetsTheRolesBorderAndButtonStyle()
		{
			this.Style.ButtonStyle = UIElementButtonStyle.Flat;
			this.editor.SetSelectedObject(this.styleSet, this.both);
			// A button style set before binding shows at once, and the unset border style shows
			// Default.
			this.AssertCombos(UIElementBorderStyle.Default, UIElementButtonStyle.Flat, true, true);
			// The border combo lists every UIElementBorderStyle by its enum name, in declared
			// order.
			Assert.Equal(Enum.GetNames(typeof(UIElementBorderStyle)), Ui.Find<ComboBox>(this.Combo("cboBorderStyle")).Items.Cast<ValueListItem>().Select(item => item.DisplayText));
			this.Choose("cboBorderStyle", UIElementBorderStyle.Inset);
			this.Choose("cboButtonStyle", UIElementButtonStyle.Popup);
			Assert.Equal(UIElementBorderStyle.Inset, this.Style.BorderStyle);
			Assert.Equal(UIElementButtonStyle.Popup, this.Style.ButtonStyle);
			// Each choice is written to the style and raises one event, in the order the choices
			// were made.
			Assert.Equal(new[] { "BorderStyle", "ButtonStyle" }, this.changed);
		}

		[Fact]
		public void CombosAreEnabledForSupportedPropertiesAndResetWithoutRoleOrStyleSet()
		{
			// Nothing is bound yet, so both combos show Default and are disabled.
			this.AssertCombos(UIElementBorderStyle.Default, UIElementButtonStyle.Default, false, false);
			this.Style.BorderStyle = UIElementBorderStyle.Inset;
			this.editor.SetSelectedObject(this.styleSet, new RoleNode("Button", SupportedRoleProperties.BorderStyle));
			// A role that supports only BorderStyle enables only that combo.
			this.AssertCombos(UIElementBorderStyle.Inset, UIElementButtonStyle.Default, true, false);
			this.editor.SetSelectedObject(this.styleSet, null);
			// A null role, or later a null style set, resets both combos to Default and disables
			// them.
			this.AssertCombos(UIElementBorderStyle.Default, UIElementButtonStyle.Default, false, false);
			this.editor.SetSelectedObject(this.styleSet, this.both);
			this.editor.SetSelectedObject(null, this.both);
			this.AssertCombos(UIElementBorderStyle.Default, UIElementButtonStyle.Default, false, false);
		}

		[Fact]
		public void TheSamePairChangesNothingUnlessRefreshIsForced()
		{
			this.editor.SetSelectedObject(this.styleSet, this.both);
			this.Style.BorderStyle = UIElementBorderStyle.Solid;
			this.editor.SetSelectedObject(this.styleSet, this.both);
			// Binding the same pair again does not re-read the style, so the combo still shows
			// Default. Passing true as the third argument forces the read, and the combo shows
			// Solid.
			Assert.Equal(UIElementBorderStyle.Default, this.Combo("cboBorderStyle").Value);
			this.editor.SetSelectedObject(this.styleSet, this.both, true);
			Assert.Equal(UIElementBorderStyle.Solid, this.Combo("cboBorderStyle").Value);
			// Loading values into the combos raises no RolePropertyChanged.
			Assert.Empty(this.changed);
		}

		[Fact]
		public void ARefusedOrUnsentPropertyChangeRaisesNoEvent()
		{
			// The support refuses a change aimed at a plain object and returns false.
			Assert.False(this.editor.AppStylistSupport.RequestPropChange(new object(), "BorderStyle", UIElementBorderStyle.Solid));
			this.Combo("cboBorderStyle").Value = UIElementBorderStyle.Solid;
			Assert.Empty(this.changed);
			this.editor.AppStylistSupport = null;
			this.editor.SetSelectedObject(this.styleSet, this.both);
			// With no support, a choice in the combo reaches neither the style nor the event.
			this.Choose("cboBorderStyle", UIElementBorderStyle.Solid);
			Assert.Equal(UIElementBorderStyle.Default, this.Style.BorderStyle);
			Assert.Empty(this.changed);
		}

		[Fact]
		public void ThePreviewDrawsItsSampleWithTheAppearance()
		{
			Infragistics.Win.Appearance appearance = new Infragistics.Win.Appearance();
			appearance.BackColor = Color.Red;
			AppearanceSegmentPreview preview = new AppearanceSegmentPreview();
			preview.EditObject = appearance;
			this.form.Controls.Add(preview);
			UltraLabel label = Ui.Find<UltraLabel>(preview);
			Bitmap bitmap = new Bitmap(label.Width, label.Height);
			label.DrawToBitmap(bitmap, new Rectangle(Point.Empty, label.Size));
			// The pixel at 3,3 of the preview label must be the appearance's back color.
			Assert.Equal(Color.Red.ToArgb(), bitmap.GetPixel(3, 3).ToArgb());
		}

		[Fact]
		public void ThePreviewFilterResolvesEachColorAndLeavesEmptyOnes()
		{
			IUIElementDrawFilter filter = Ui.Find<UltraLabel>(new AppearanceSegmentPreview()).DrawFilter;
			FieldInfo[] colors = typeof(AppearanceData).GetFields();
			object data = new AppearanceData();
			foreach (FieldInfo color in colors.Skip(1))
				color.SetValue(data, SystemColors.Highlight);
			UIElementDrawParams drawParams = new UIElementDrawParams(null, null, (AppearanceData)data);
			Assert.Equal(DrawPhase.BeforeDrawElement, filter.GetPhasesToFilter(ref drawParams));
			// The filter acts before the element is drawn and returns false, leaving the drawing
			// to the element.
			Assert.False(filter.DrawElement(DrawPhase.BeforeDrawElement, ref drawParams));
			data = drawParams.AppearanceData;
			Assert.Equal(Color.Empty, colors[0].GetValue(data));
			// Each set color is expected back as Color.FromArgb of the same value, which
			// Color.Equals tells apart from the named system color. The unset first field stays
			// Empty.
			Assert.All(colors.Skip(1), color => Assert.Equal(Color.FromArgb(SystemColors.Highlight.ToArgb()), color.GetValue(data)));
		}

		[Fact]
		public void ThePublicEventArgsCarryTheirValues()
		{
			NewStyleSetCreatedEventArgs created = new NewStyleSetCreatedEventArgs("Blue", true);
			created.StyleSetName = created.StyleSetName + "2";
			created.UseThemes = !created.UseThemes;
			string seen = null;
			NewStyleSetCreatedEventHandler onCreated = (sender, e) => seen = e.StyleSetName + e.UseThemes;
			StyleLibrarySavedEventHandler onSaved = (sender, e) => seen += e.FileName;
			StyleLibraryOpenedEventHandler onOpened = (sender, e) => seen += e.FileName;
			onCreated(this, created);
			onSaved(this, new StyleLibrarySavedEventArgs("a.isl"));
			onOpened(this, new StyleLibraryOpenedEventArgs("b.isl"));
			// UseThemes, flipped from true, prints as False, and the saved and opened file names
			// follow in the order the handlers ran.
			Assert.Equal("Blue2Falsea.islb.isl", seen);
			Assert.Equal(new[] { "NoPromptNeeded", "Saved", "NotSaved", "Cancelled" }, Enum.GetNames(typeof(PromptToSaveResult)));
		}
	}
}
