using Infragistics.Win.AppStyling.Definitions;

namespace Infragistics.Win.AppStyling.Runtime
{
	/// <summary>
	/// A role as the editor shows it: its name and the role properties it supports.
	/// </summary>
	internal class RoleNode
	{
		private string name;
		private SupportedRoleProperties supportedProperties;

		internal RoleNode(string name, SupportedRoleProperties supportedProperties)
		{
			this.name = name;
			this.supportedProperties = supportedProperties;
		}

		/// <summary>
		/// The key of the role's style in a style set's RoleStyles.
		/// </summary>
		internal string Name
		{
			get { return this.name; }
		}

		internal bool IsPropertySupported(SupportedRoleProperties property)
		{
			return (this.supportedProperties & property) != 0;
		}
	}
}
