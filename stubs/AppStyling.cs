// Stand-in for the toolkit's style library classes, which can't be had here: a library of named
// resources and style sets whose roles hold a border and a button style, written plainly.
using System.Collections;
using System.Collections.Generic;

namespace Infragistics.Win.AppStyling
{
	public class ApplicationStyleLibrary
	{
		public ResourceSettingsCollection Resources { get; } = new ResourceSettingsCollection();
	}

	public class ResourceSettings
	{
		public ResourceSettings(string name)
		{
			this.Name = name;
		}

		public string Name { get; set; }

		public ResourceSettings Clone()
		{
			return (ResourceSettings)this.MemberwiseClone();
		}
	}

	public class ResourceSettingsCollection : IEnumerable
	{
		private readonly List<ResourceSettings> resources = new List<ResourceSettings>();

		/// <summary>
		/// The resource of that name, compared case-sensitively, or null.
		/// </summary>
		public ResourceSettings this[string name]
		{
			get { return this.resources.Find(resource => resource.Name == name); }
		}

		public void Add(ResourceSettings resource)
		{
			this.resources.Add(resource);
		}

		public void Remove(ResourceSettings resource)
		{
			this.resources.Remove(resource);
		}

		public IEnumerator GetEnumerator()
		{
			return this.resources.GetEnumerator();
		}
	}

	public class StyleSetSettings
	{
		public RoleStylesCollection RoleStyles { get; } = new RoleStylesCollection();
	}

	public class RoleStylesCollection
	{
		private readonly Dictionary<string, StyleSettings> styles = new Dictionary<string, StyleSettings>();

		/// <summary>
		/// The role's style; a missing one is created and stored when create is true, else null.
		/// </summary>
		public StyleSettings GetStyle(string roleName, bool create)
		{
			StyleSettings style;
			if (!this.styles.TryGetValue(roleName, out style) && create)
			{
				style = new StyleSettings();
				this.styles.Add(roleName, style);
			}
			return style;
		}
	}

	public class StyleSettings
	{
		public UIElementBorderStyle BorderStyle { get; set; }
		public UIElementButtonStyle ButtonStyle { get; set; }
	}
}

namespace Infragistics.Win.AppStyling.Definitions
{
	[System.Flags]
	public enum SupportedRoleProperties { None = 0, BorderStyle = 1, ButtonStyle = 2 }
}
