using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Shared;
using Infragistics.Win.AppStyling;
using Infragistics.Win.AppStyling.Definitions;

namespace Infragistics.Win.AppStyling.Runtime
{
	/// <summary>
	/// Event data for a newly created style set
	/// </summary>
	public class NewStyleSetCreatedEventArgs : EventArgs
	{
		/// <summary>
		/// Both values have setters, so a handler can change them after the args are constructed.
		/// </summary>
		private string styleSetName;
		private bool useThemes;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="styleSetName">The name of the stylesetname</param>
		/// <param name="useThemes">Indicates whether themes are enabled on the styleset.</param>
		public NewStyleSetCreatedEventArgs(string styleSetName, bool useThemes)
		{
			// The name is stored as given, and a null or empty name passes through unchanged.
			this.styleSetName = styleSetName;
			this.useThemes = useThemes;
		}

		/// <summary>
		/// Returns the raw unqualified name of the new style
		/// </summary>
		public string StyleSetName
		{
			get { return this.styleSetName; }
			set { this.styleSetName = value; }
		}

		/// <summary>
		/// Indicates whether themes are enabled on the style set
		/// </summary>
		public bool UseThemes
		{
			get { return this.useThemes; }
			set { this.useThemes = value; }
		}

	}

	/// <summary>
	/// Base class for all File based EventArgs
	/// </summary>
	public class FileEventArgs : EventArgs
	{
		/// <summary>
		/// This is set once by the constructor and is read-only afterward, also for the saved and
		/// opened subclasses.
		/// </summary>
		private string fileName;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="fileName">The fully qualified name of the file</param>
		public FileEventArgs(string fileName)
		{
			// The name is stored as given, and null passes through unchanged.
			this.fileName = fileName;
		}

		/// <summary>
		/// The fully qualified name of the file associated with this event
		/// </summary>
		public string FileName
		{
			get { return this.fileName; }
		}
	}

	/// <summary>
	/// A specialized event args for notification after a user saves
	/// a style library
	/// </summary>
	public class StyleLibrarySavedEventArgs : FileEventArgs
	{
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="fileName">The name of the file being saved</param>
		public StyleLibrarySavedEventArgs(string fileName) : base(fileName) { }
	}

	/// <summary>
	/// A specialized event args for notification after a user loads
	/// a style library file
	/// </summary>
	public class StyleLibraryOpenedEventArgs : FileEventArgs
	{
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="fileName">The name of the file being loaded</param>
		public StyleLibraryOpenedEventArgs(string fileName) : base(fileName) { }
	}

	/// <summary>
	/// Drawing and filling helpers shared by the editor's controls.
	/// </summary>
	internal static class Utils
	{
		/// <summary>
		/// Fills the element's rectangle with the color and outlines it.
		/// </summary>
		internal static void DrawColorBox(UIElementDrawParams drawParams, Color color)
		{
			Rectangle rect = drawParams.Element.Rect;
			rect.Width -= 1;
			rect.Height -= 1;

			using (SolidBrush brush = new SolidBrush(color))
				drawParams.Graphics.FillRectangle(brush, rect);
			drawParams.Graphics.DrawRectangle(SystemPens.ControlDarkDark, rect);
		}

		/// <summary>
		/// The plain ARGB color that a system or named color stands for now.
		/// </summary>
		internal static Color GetActualColor(Color color)
		{
			return Color.FromArgb(color.ToArgb());
		}

		/// <summary>
		/// Adds one item per value of the enum's type: the value as data value, its name as text.
		/// </summary>
		internal static void FillComboFromEnum(UltraComboEditor combo, Enum value)
		{
			Type enumType = value.GetType();
			foreach (string name in Enum.GetNames(enumType))
				combo.Items.Add(Enum.Parse(enumType, name), name);
		}
	}
}
