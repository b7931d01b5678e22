/*
 * Builds a form that puts the style library editor's controls side by side over one
 * ApplicationStyleLibrary holding four resources. One AppStylistSupport wraps that library and is
 * handed to the resource tree, the role properties editor and the preview, so all three work
 * against the same library. Events tie the controls to the form: a resource selection and a role
 * property change each rewrite the caption, and a color change copies the picked color into the
 * previewed appearance and repaints the preview.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.AppStyling;
using Infragistics.Win.AppStyling.Definitions;
using Infragistics.Win.AppStyling.Runtime;

namespace Example
{
	/// <summary>
	/// Hosts the editor's controls over a small style library, as the editor dialog does.
	/// </summary>
	internal static class Program
	{
		[STAThread]
		private static void Main()
		{
			ApplicationStyleLibrary library = new ApplicationStyleLibrary();
			foreach (string name in new string[] { "Toolbar", "Button", "Header", "Grid" })
				library.Resources.Add(new ResourceSettings(name));

			AppStylistSupport support = new AppStylistSupport(library);
			support.HelpFileName = "StyleLibraryEditor.chm";
			StyleSetSettings styleSet = new StyleSetSettings();
			RoleNode role = new RoleNode("Button", SupportedRoleProperties.BorderStyle | SupportedRoleProperties.ButtonStyle);

			Form form = new Form();
			form.Text = "Style library editor";
			form.ClientSize = new Size(820, 400);

			ResourceTree resourceTree = new ResourceTree();
			resourceTree.AppStylistSupport = support;
			resourceTree.ApplicationStyleLibrary = library;
			resourceTree.Dock = DockStyle.Left;
			resourceTree.Width = 270;
			resourceTree.ResourceSelected += delegate
			{
				form.Text = "Resource: " + resourceTree.GetSelectedObjectName();
			};

			TabbedColorSelectorDropDown colorDropDown = new TabbedColorSelectorDropDown();
			colorDropDown.Location = new Point(280, 10);

			UIRolePropertiesEditor roleEditor = new UIRolePropertiesEditor();
			roleEditor.AppStylistSupport = support;
			roleEditor.Location = new Point(280, 50);
			// Binds the editor to an empty style set and to a role that supports both border and
			// button style, so both of its combos are usable from the start.
			roleEditor.SetSelectedObject(styleSet, role);
			roleEditor.RolePropertyChanged += delegate (object sender, RolePropertyChangedEventArgs e)
			{
				// The event names the changed property but does not carry its value, so the value
				// is read back from the target by name through TypeDescriptor.
				object value = TypeDescriptor.GetProperties(e.Target)[e.PropertyName].GetValue(e.Target);
				form.Text = role.Name + " " + e.PropertyName + ": " + value;
			};

			Infragistics.Win.Appearance appearance = new Infragistics.Win.Appearance();
			appearance.BackColor = colorDropDown.Color;
			appearance.BorderColor = SystemColors.ControlDark;
			AppearanceSegmentPreview preview = new AppearanceSegmentPreview();
			preview.AppStylistSupport = support;
			preview.Location = new Point(280, 290);
			preview.Size = new Size(300, 80);
			preview.EditObject = appearance;
			colorDropDown.ColorChanged += delegate
			{
				appearance.BackColor = colorDropDown.Color;
				preview.Refresh();
			};

			form.Controls.AddRange(new Control[] { colorDropDown, roleEditor, preview, resourceTree });
			Application.Run(form);
		}
	}
}
