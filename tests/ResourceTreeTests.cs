/*
 * Tests the ResourceTree pane with xUnit as the editor dialog sets it up: over a library of four
 * resources, with an AppStylistSupport for that library, on a shown form. The tests reach the
 * pane's inner UltraTree, its context menu and its toolbar buttons, which are found by caption.
 * After each command they compare what the tree shows with what the library holds. selections
 * counts how often ResourceSelected is raised.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;
using Infragistics.Win.AppStyling;
using Infragistics.Win.AppStyling.Runtime;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinTree;
using Xunit;

namespace Tests
{
	/// <summary>
	/// The resources pane as the dialog joins it: over a library, with a support handed in.
	/// </summary>
	public sealed class ResourceTreeTests : IDisposable
	{
		/// <summary>
		/// The four names in sorted order. The tree must list them this way, even though the
		/// constructor adds them in a different order.
		/// </summary>
		private static readonly string[] Sample = { "Button", "Header", "Resource1", "Toolbar" };
		private readonly ApplicationStyleLibrary library = new ApplicationStyleLibrary();
		private readonly AppStylistSupport support;
		private readonly ResourceTree pane = new ResourceTree();
		private readonly UltraTree tree;
		private readonly Form form;
		private int selections;

		public ResourceTreeTests()
		{
			foreach (string name in new[] { "Toolbar", "Button", "Header", "Resource1" })
				this.library.Resources.Add(new ResourceSettings(name));
			this.support = new AppStylistSupport(this.library);
			this.support.HelpFileName = "help.chm";
			this.pane.AppStylistSupport = this.support;
			this.pane.ApplicationStyleLibrary = this.library;
			this.pane.ResourceSelected += delegate { this.selections++; };
			this.form = Ui.Show(this.pane);
			this.tree = Ui.Find<UltraTree>(this.pane);
		}

		public void Dispose()
		{
			this.form.Dispose();
		}

		/// <summary>
		/// Shown keeps the tree's own order, while Held sorts the library's names, so both can be
		/// compared with Sample.
		/// </summary>
		private string[] Shown
		{
			get { return this.tree.Nodes.Cast<UltraTreeNode>().Select(node => node.Text).ToArray(); }
		}

		private string[] Held
		{
			get { return this.library.Resources.Cast<ResourceSettings>().Select(resource => resource.Name).OrderBy(name => name).ToArray(); }
		}

		private UltraTreeNode Node(string text)
		{
			return this.tree.Nodes.Cast<UltraTreeNode>().Single(node => node.Text == text);
		}

		private Button Tool(string caption)
		{
			return Ui.Find<Button>(this.pane, button => button.Text == caption);
		}

		private ToolStripItem[] MenuItems
		{
			get { return this.tree.ContextMenuStrip.Items.Cast<ToolStripItem>().ToArray(); }
		}

		/// <summary>
		/// Clicks the row of that resource, or empty space below the rows for null.
		/// </summary>
		private void ClickRow(string text, MouseButtons button)
		{
			UltraTreeNode node = text == null ? null : this.Node(text);
			// Takes the lowest pixel row inside the tree whose node is the one asked for; for
			// null, that is a y where no row lies. Last throws when no such y exists.
			int y = Enumerable.Range(0, this.tree.Height).Last(row => this.tree.GetNodeFromPoint(5, row) == node);
			Ui.Click(this.tree, button, 5, y);
		}

		private void Menu(string row, string caption)
		{
			this.ClickRow(row, MouseButtons.Right);
			// Menu captions carry & mnemonics, which are stripped before comparing.
			this.MenuItems.Single(item => item.Text.Replace("&", "") == caption).PerformClick();
			this.tree.ContextMenuStrip.Close();
		}

		private void TypeLabel(string text)
		{
			// The text box is the one the stub tree's BeginEdit places over the edited row. Enter
			// in it makes the stub commit the text through ValidateLabelEdit.
			TextBox editor = Ui.Find<TextBox>(this.tree);
			editor.Text = text;
			Ui.Key(editor, Keys.Enter);
		}

		[Fact]
		public void ShowsTheResourcesSortedAndRefreshKeepsTheSelection()
		{
			Assert.Equal(Sample, this.Shown);
			this.pane.SelectResource("Header");
			this.library.Resources.Add(new ResourceSettings("Alpha"));
			// After Alpha is added, the refresh lists the resources in sorted order and Header
			// stays selected.
			this.pane.RefreshResources(true);
			Assert.Equal(new[] { "Alpha", "Button", "Header", "Resource1", "Toolbar" }, this.Shown);
			Assert.True(this.Node("Header").Selected);
			Assert.Equal("Header", this.pane.GetSelectedObjectName());
		}

		[Fact]
		public void AddNewSelectsAResourceWithAUniqueNameAndEditsItsLabel()
		{
			this.Tool("&Add new").PerformClick();
			// Resource1 is taken, so the new resource gets Resource2, and its label edit is
			// already open for TypeLabel.
			Assert.Equal("Resource2", this.pane.GetSelectedObjectName());
			Assert.True(this.Node("Resource2").Selected);
			this.TypeLabel("Alpha");
			Assert.Equal(new[] { "Alpha", "Button", "Header", "Resource1", "Toolbar" }, this.Shown);
			Assert.Equal(this.Shown, this.Held);
		}

		[Fact]
		public void RenameRefusesAnEmptyOrTakenNameAndTakesANewOne()
		{
			// An empty name and the name of another resource are both refused, and the tree and
			// the library keep the old names.
			foreach (string refused in new[] { "", "Header" })
			{
				this.Menu("Button", "Rename");
				this.TypeLabel(refused);
				Assert.Equal(Sample, this.Shown);
				Assert.Equal(Sample, this.Held);
			}
			this.Menu("Button", "Rename");
			this.TypeLabel("Knob");
			// The accepted name moves Button's row: Knob sorts after Header.
			Assert.Equal(new[] { "Header", "Knob", "Resource1", "Toolbar" }, this.Shown);
			Assert.Equal(this.Shown, this.Held);
		}

		[Fact]
		public void RemoveAsksAndRemovesOnlyOnYes()
		{
			this.ClickRow("Button", MouseButtons.Left);
			// A No to the removal leaves both lists whole. After a Yes, Button is gone and, with
			// no resource selected, Remove is disabled.
			Ui.Answer("No");
			this.Tool("&Remove").PerformClick();
			Assert.Equal(Sample, this.Held);
			Assert.Equal(Sample, this.Shown);
			Ui.Answer("Yes");
			this.Tool("&Remove").PerformClick();
			Assert.Equal(new[] { "Header", "Resource1", "Toolbar" }, this.Held);
			Assert.Equal(this.Held, this.Shown);
			Assert.False(this.Tool("&Remove").Enabled);
		}

		[Fact]
		public void CreateCopyShowsACopyUnderAUniqueName()
		{
			// Button_Copy1 already exists, so the copy must take the next free suffix,
			// Button_Copy2.
			this.library.Resources.Add(new ResourceSettings("Button_Copy1"));
			this.pane.RefreshResources();
			this.Menu("Button", "Create Copy");
			Assert.Contains("Button_Copy2", this.Shown);
			Assert.Equal(this.Shown, this.Held);
		}

		[Fact]
		public void ExportWritesEveryResourceToTheChosenFile()
		{
			string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
			Ui.Answer("Save", file);
			this.Tool("Export").PerformClick();
			// Only the Name attribute of each Resource element under the root is checked, sorted
			// the same way as Sample.
			Assert.Equal(Sample, XDocument.Load(file).Root.Elements("Resource").Select(element => (string)element.Attribute("Name")).OrderBy(name => name));
		}

		[Fact]
		public void ImportAddsTheFilesResourcesAndReplacesThoseOfTheSameName()
		{
			string file = Path.GetTempFileName();
			File.WriteAllText(file, "<Resources><Resource Name=\"Header\" /><Resource Name=\"Menu\" /></Resources>");
			ResourceSettings oldHeader = this.library.Resources["Header"];
			this.pane.SelectResource("Header");
			Ui.Answer("Open", file);
			this.Tool("Import").PerformClick();
			// The file's Header replaces the old object of that name, Menu is added, and the
			// selection moves to the new Header.
			Assert.Equal(new[] { "Button", "Header", "Menu", "Resource1", "Toolbar" }, this.Shown);
			Assert.Equal(this.Shown, this.Held);
			Assert.NotSame(oldHeader, this.library.Resources["Header"]);
			Assert.Same(this.library.Resources["Header"], this.pane.SelectedResource);
		}

		[Fact]
		public void AnImportFileThatCantBeReadIsReportedAndChangesNothing()
		{
			string file = Path.GetTempFileName();
			// The second Resource has no Name, which ImportResources rejects with an XmlException.
			File.WriteAllText(file, "<Resources><Resource Name=\"Menu\" /><Resource /></Resources>");
			Assert.Throws<XmlException>(() => this.support.ImportResources(file));
			File.WriteAllText(file, "not xml");
			Ui.Answer("Open", file);
			Ui.Answer("OK");
			this.Tool("Import").PerformClick();
			// A file that is not XML is reported, and the library and tree stay as they were; Menu
			// from the earlier file was never added.
			Assert.Equal(Sample, this.Held);
			Assert.Equal(Sample, this.Shown);
		}

		[Fact]
		public void ClicksAndCallsSelectAResourceAndRaiseResourceSelected()
		{
			this.ClickRow("Header", MouseButtons.Left);
			Assert.Equal("Header", this.pane.GetSelectedObjectName());
			Assert.True(this.Tool("&Remove").Enabled);
			Assert.True(this.pane.SelectResource("Toolbar"));
			Assert.False(this.pane.SelectResource("Missing"));
			this.pane.SelectedResource = this.library.Resources["Button"];
			Assert.True(this.Node("Button").Selected);
			// The click, the SelectResource of Toolbar and setting SelectedResource each count
			// once; the failed SelectResource of a missing name does not count.
			Assert.Equal(3, this.selections);
		}

		[Fact]
		public void ARightClickSelectsAndOnEmptySpaceDisablesTheSelectionsCommands()
		{
			this.ClickRow("Toolbar", MouseButtons.Right);
			Assert.Equal("Toolbar", this.pane.GetSelectedObjectName());
			Assert.Equal(new[] { "Add new", "Remove", "Rename", "Create Copy" }, this.MenuItems.Select(item => item.Text.Replace("&", "")));
			Assert.All(this.MenuItems, item => Assert.True(item.Enabled));
			this.tree.ContextMenuStrip.Close();
			this.ClickRow(null, MouseButtons.Right);
			Assert.Null(this.pane.GetSelectedObjectName());
			// A right click on empty space clears the selection, leaving only Add new enabled.
			Assert.Equal(new[] { true, false, false, false }, this.MenuItems.Select(item => item.Enabled));
			Assert.False(this.Tool("&Remove").Enabled);
		}

		[Fact]
		public void UpdateReferencesBindsNodesToTheLibrarysObjectsByName()
		{
			this.pane.SelectResource("Header");
			ResourceSettings replacement = new ResourceSettings("Header");
			this.library.Resources.Remove(this.library.Resources["Header"]);
			this.library.Resources.Add(replacement);
			// Header is replaced by another object of the same name, and UpdateReferences must
			// point both the node's Tag and the selection at it.
			this.pane.UpdateReferences();
			Assert.Same(replacement, this.pane.SelectedResource);
			Assert.Same(replacement, this.Node("Header").Tag);
		}

		[Fact]
		public void OnLoadTheCaptionsComeFromTheStringsAndTheHelpFileFromTheSupport()
		{
			ResourceTree fresh = new ResourceTree();
			fresh.AppStylistSupport = this.support;
			UltraToolbarsManager manager = (UltraToolbarsManager)Field(fresh, "ultraToolbarsManager1");
			foreach (ToolBase tool in manager.Tools)
				tool.SharedProps.Caption = tool.SharedProps.ToolTipText = null;
			this.form.Controls.Add(fresh);
			string[] keys = { "Add new", "Remove", "Rename", "Import", "Export" };
			Assert.Equal(new[] { "&Add new", "&Remove", "Re&name", "Import", "Export", "Import Resources", "Export Resources" },
				keys.Select(key => manager.Tools[key].SharedProps.Caption).Concat(keys.Skip(3).Select(key => manager.Tools[key].SharedProps.ToolTipText)));
			// The help file name reaches the pane's HelpProvider from the support's HelpFileName.
			Assert.Equal("help.chm", ((HelpProvider)Field(fresh, "helpProvider1")).HelpNamespace);
		}

		private static object Field(ResourceTree pane, string name)
		{
			return typeof(ResourceTree).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(pane);
		}
	}
}
