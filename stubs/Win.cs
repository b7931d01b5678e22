// Stand-in for the toolkit's Infragistics.Win namespace, which can't be had here: the enums,
// appearances, UI elements, draw and data filter contracts that the library uses, written plainly.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
	public enum DefaultableBoolean { Default, True, False }

	public enum DropDownStyle { Default, DropDown, DropDownList }

	public enum GradientStyle { Default, None, Horizontal, Vertical }

	public enum ImageBackgroundStyle { Default, Centered, Tiled, Stretched }

	public enum VAlign { Default, Top, Middle, Bottom }

	public enum HAlign { Default, Left, Center, Right }

	public enum UIElementBorderStyle { Default, None, Solid, Dashed, Dotted, Inset, Raised, Etched, Rounded }

	public enum UIElementButtonStyle { Default, Button, Button3D, Flat, FlatBorderless, Borderless, Popup }

	[Flags]
	public enum DrawPhase { None = 0, BeforeDrawElement = 1, AfterDrawElement = 2 }

	public enum ConversionDirection { EditorToOwner, OwnerToEditor }

	public class FontData
	{
		public float SizeInPoints { get; set; }
	}

	public class ImageBackgroundStretchMargins
	{
		public ImageBackgroundStretchMargins(int left, int top, int right, int bottom)
		{
			this.Left = left;
			this.Top = top;
			this.Right = right;
			this.Bottom = bottom;
		}

		public int Left { get; }
		public int Top { get; }
		public int Right { get; }
		public int Bottom { get; }
	}

	public class AppearanceBase
	{
		public Color BackColor { get; set; }
		public Color BackColor2 { get; set; }
		public Color BackColorDisabled { get; set; }
		public Color BackColorDisabled2 { get; set; }
		public Color ForeColor { get; set; }
		public Color ForeColorDisabled { get; set; }
		public Color BorderColor { get; set; }
		public Color BorderColor3DBase { get; set; }
		public GradientStyle BackGradientStyle { get; set; }
		public FontData FontData { get; } = new FontData();
		public Cursor Cursor { get; set; }
		public object Image { get; set; }
		public Image ImageBackground { get; set; }
		public ImageBackgroundStretchMargins ImageBackgroundStretchMargins { get; set; }
		public ImageBackgroundStyle ImageBackgroundStyle { get; set; }
		public VAlign ImageVAlign { get; set; }
		public HAlign ImageHAlign { get; set; }

		/// <summary>
		/// The eight colors as a draw filter receives them.
		/// </summary>
		internal AppearanceData Data
		{
			get
			{
				AppearanceData data = new AppearanceData();
				data.BackColor = this.BackColor;
				data.BackColor2 = this.BackColor2;
				data.BackColorDisabled = this.BackColorDisabled;
				data.BackColorDisabled2 = this.BackColorDisabled2;
				data.ForeColor = this.ForeColor;
				data.ForeColorDisabled = this.ForeColorDisabled;
				data.BorderColor = this.BorderColor;
				data.BorderColor3DBase = this.BorderColor3DBase;
				return data;
			}
		}
	}

	public class Appearance : AppearanceBase
	{
	}

	/// <summary>
	/// The resolved colors an element is drawn with. Fields, so a filter can assign them through
	/// the draw params it gets by reference.
	/// </summary>
	public struct AppearanceData
	{
		public Color BackColor;
		public Color BackColor2;
		public Color BackColorDisabled;
		public Color BackColorDisabled2;
		public Color ForeColor;
		public Color ForeColorDisabled;
		public Color BorderColor;
		public Color BorderColor3DBase;
	}

	public struct UIElementDrawParams
	{
		public AppearanceData AppearanceData;

		public UIElementDrawParams(UIElement element, Graphics graphics, AppearanceData appearanceData)
		{
			this.Element = element;
			this.Graphics = graphics;
			this.AppearanceData = appearanceData;
		}

		public UIElement Element { get; }
		public Graphics Graphics { get; }
	}

	/// <summary>
	/// One painted part of a control, with the object it shows.
	/// </summary>
	public class UIElement
	{
		private readonly Control control;
		private readonly object context;

		public UIElement(Control control, Rectangle rect, object context)
		{
			this.control = control;
			this.Rect = rect;
			this.context = context;
		}

		public Rectangle Rect { get; }

		public object GetContext(Type type)
		{
			return type.IsInstanceOfType(this.context) ? this.context : null;
		}

		public void DirtyChildElements(bool invalidate)
		{
			if (invalidate)
				this.control.Invalidate();
		}
	}

	public class ImageUIElement : UIElement
	{
		public ImageUIElement(Control control, Rectangle rect, object context) : base(control, rect, context) { }
	}

	public class ColorBoxUIElement : UIElement
	{
		public ColorBoxUIElement(Control control, Rectangle rect, object context) : base(control, rect, context) { }
	}

	public static class ImageAndTextUIElement
	{
		/// <summary>
		/// The image part of a button that shows an image and text.
		/// </summary>
		public class ImageAndTextDependentImageUIElement : ImageUIElement
		{
			public ImageAndTextDependentImageUIElement(Control control, Rectangle rect, object context) : base(control, rect, context) { }
		}
	}

	public interface IUIElementDrawFilter
	{
		DrawPhase GetPhasesToFilter(ref UIElementDrawParams drawParams);

		bool DrawElement(DrawPhase drawPhase, ref UIElementDrawParams drawParams);
	}

	public class EditorDataFilterConvertArgs
	{
		public EditorDataFilterConvertArgs(ConversionDirection direction, object value)
		{
			this.Direction = direction;
			this.Value = value;
		}

		public ConversionDirection Direction { get; }
		public object Value { get; }
		public bool Handled { get; set; }
	}

	public interface IEditorDataFilter
	{
		object Convert(EditorDataFilterConvertArgs conversionArgs);
	}

	public static class NamedColor
	{
		/// <summary>
		/// The color a name or color text stands for, Color.Empty when it is no color.
		/// </summary>
		public static Color GetColor(string name)
		{
			try
			{
				return (Color)new ColorConverter().ConvertFromString(name);
			}
			catch (Exception)
			{
				// The converter throws several exception types for text that is no color.
				return Color.Empty;
			}
		}
	}

	public class UltraControlDesigner : System.Windows.Forms.Design.ControlDesigner
	{
	}
}
