using System.Resources;

namespace Infragistics.Win.AppStyling.Runtime
{
	/// <summary>
	/// The library's own strings, from Strings.resx.
	/// </summary>
	internal static class SR
	{
		private static readonly ResourceManager resources = new ResourceManager("Infragistics.Win.AppStyling.Runtime.Strings", typeof(SR).Assembly);

		internal static string GetString(string name)
		{
			return resources.GetString(name);
		}
	}
}
