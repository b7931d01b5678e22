using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;

namespace Infragistics.Win.AppStyling.Runtime
{
	/// <summary>
	/// The editing support that the dialog hands to each of its controls: the style library
	/// being edited and the operations on it.
	/// </summary>
	internal class AppStylistSupport
	{
		private const string ResourceFileFilter = "Resource files (*.xml)|*.xml|All files (*.*)|*.*";

		private ApplicationStyleLibrary applicationStyleLibrary;

		internal AppStylistSupport(ApplicationStyleLibrary applicationStyleLibrary)
		{
			this.applicationStyleLibrary = applicationStyleLibrary;
		}

		internal ApplicationStyleLibrary ApplicationStyleLibrary
		{
			get { return this.applicationStyleLibrary; }
		}

		internal string HelpFileName { get; set; }

		#region Resources

		/// <summary>
		/// Adds a resource with a unique default name and returns it.
		/// </summary>
		internal ResourceSettings NewResource()
		{
			ResourceSettings resourceSettings = new ResourceSettings(this.GetUniqueResourceName("Resource"));
			this.applicationStyleLibrary.Resources.Add(resourceSettings);
			return resourceSettings;
		}

		/// <summary>
		/// Renames the resource. An empty name, or one another resource has, is refused and
		/// nothing changes.
		/// </summary>
		internal bool RenameResource(ResourceSettings resourceSettings, string name)
		{
			if (string.IsNullOrEmpty(name) || this.applicationStyleLibrary.Resources[name] != null)
				return false;

			resourceSettings.Name = name;
			return true;
		}

		internal void DeleteResource(ResourceSettings resourceSettings)
		{
			this.applicationStyleLibrary.Resources.Remove(resourceSettings);
		}

		/// <summary>
		/// Adds a copy of the resource under a unique name and returns it.
		/// </summary>
		internal ResourceSettings CopyResource(ResourceSettings resourceSettings)
		{
			ResourceSettings copy = resourceSettings.Clone();
			copy.Name = this.GetUniqueResourceName(resourceSettings.Name + "_Copy");
			this.applicationStyleLibrary.Resources.Add(copy);
			return copy;
		}

		/// <summary>
		/// Asks for a file and writes every resource of the library to it.
		/// </summary>
		internal void ExportResources()
		{
			using (SaveFileDialog dialog = new SaveFileDialog())
			{
				dialog.Filter = ResourceFileFilter;
				if (dialog.ShowDialog() == DialogResult.OK)
					this.ExportResources(dialog.FileName);
			}
		}

		internal void ExportResources(string fileName)
		{
			XElement root = new XElement("Resources");
			foreach (ResourceSettings resourceSettings in this.applicationStyleLibrary.Resources)
				root.Add(new XElement("Resource", new XAttribute("Name", resourceSettings.Name)));

			new XDocument(root).Save(fileName);
		}

		/// <summary>
		/// Asks for a file written by ExportResources and adds its resources to the library. A
		/// file that can't be read is reported, and the library stays as it was.
		/// </summary>
		internal void ImportResources()
		{
			using (OpenFileDialog dialog = new OpenFileDialog())
			{
				dialog.Filter = ResourceFileFilter;
				if (dialog.ShowDialog() != DialogResult.OK)
					return;

				try
				{
					this.ImportResources(dialog.FileName);
				}
				catch (Exception e) when (e is IOException || e is UnauthorizedAccessException || e is XmlException)
				{
					MessageBox.Show(e.Message, dialog.FileName, MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
		}

		/// <summary>
		/// Adds the file's resources to the library; one whose name is already there replaces
		/// that resource. The whole file is read before the library changes.
		/// </summary>
		internal void ImportResources(string fileName)
		{
			List<ResourceSettings> imported = new List<ResourceSettings>();
			foreach (XElement element in XDocument.Load(fileName).Root.Elements("Resource"))
			{
				string name = (string)element.Attribute("Name");
				if (string.IsNullOrEmpty(name))
					throw new XmlException("A resource in " + fileName + " has no name.");
				imported.Add(new ResourceSettings(name));
			}

			foreach (ResourceSettings resourceSettings in imported)
			{
				ResourceSettings existing = this.applicationStyleLibrary.Resources[resourceSettings.Name];
				if (existing != null)
					this.applicationStyleLibrary.Resources.Remove(existing);

				this.applicationStyleLibrary.Resources.Add(resourceSettings);
			}
		}

		/// <summary>
		/// The base name followed by the lowest number that makes a name no resource has.
		/// </summary>
		private string GetUniqueResourceName(string baseName)
		{
			for (int i = 1; ; i++)
			{
				string name = baseName + i;
				if (this.applicationStyleLibrary.Resources[name] == null)
					return name;
			}
		}

		#endregion Resources

		/// <summary>
		/// Sets the property of the target to the value. Returns false when there is no target or
		/// it has no such property.
		/// </summary>
		internal bool RequestPropChange(object target, string propertyName, object value)
		{
			if (target == null)
				return false;

			PropertyDescriptor property = TypeDescriptor.GetProperties(target)[propertyName];
			if (property == null)
				return false;

			property.SetValue(target, value);
			return true;
		}
	}
}
