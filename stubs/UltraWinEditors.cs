// Stand-in for the toolkit's combo editor, which can't be had here: a WinForms ComboBox inside a
// control that keeps a data value, hands typed text through its data filter and draws a Color
// value in a color box beside the text, written plainly.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinEditors
{
	public class ValueListItem
	{
		public ValueListItem(object dataValue, string displayText)
		{
			this.DataValue = dataValue;
			this.DisplayText = displayText;
		}

		public object DataValue { get; }
		public string DisplayText { get; }

		public override string ToString()
		{
			return this.DisplayText;
		}
	}

	public class ValueListItemsCollection
	{
		private readonly ComboBox comboBox;

		internal ValueListItemsCollection(ComboBox comboBox)
		{
			this.comboBox = comboBox;
		}

		public ValueListItem Add(object dataValue, string displayText)
		{
			ValueListItem item = new ValueListItem(dataValue, displayText);
			this.comboBox.Items.Add(item);
			return item;
		}
	}

	public class UltraComboEditor : UltraControlBase, ISupportInitialize
	{
		private const int ColorBoxWidth = 20;
		private readonly ComboBox comboBox = new EditorComboBox();
		private object value;

		public UltraComboEditor()
		{
			this.Items = new ValueListItemsCollection(this.comboBox);
			this.comboBox.Dock = DockStyle.Fill;
			this.comboBox.SelectedIndexChanged += delegate
			{
				ValueListItem item = this.comboBox.SelectedItem as ValueListItem;
				if (item != null)
					this.SetValue(item.DataValue);
			};
			this.comboBox.KeyDown += new KeyEventHandler(this.comboBox_KeyDown);
			this.Controls.Add(this.comboBox);
			this.Size = new Size(144, this.comboBox.Height);
		}

		public ValueListItemsCollection Items { get; }

		public IEditorDataFilter DataFilter { get; set; }

		public DropDownStyle DropDownStyle
		{
			get { return this.comboBox.DropDownStyle == ComboBoxStyle.DropDownList ? DropDownStyle.DropDownList : DropDownStyle.DropDown; }
			set { this.comboBox.DropDownStyle = value == DropDownStyle.DropDownList ? ComboBoxStyle.DropDownList : ComboBoxStyle.DropDown; }
		}

		/// <summary>
		/// Setting the value selects the item with that data value; a value no item has is shown
		/// as its text.
		/// </summary>
		public object Value
		{
			get { return this.value; }
			set
			{
				this.SetValue(value);
				foreach (ValueListItem item in this.comboBox.Items)
				{
					if (object.Equals(item.DataValue, value))
					{
						this.comboBox.SelectedItem = item;
						return;
					}
				}
				this.comboBox.SelectedIndex = -1;
				if (this.comboBox.DropDownStyle != ComboBoxStyle.DropDownList)
					this.comboBox.Text = value == null ? string.Empty : TypeDescriptor.GetConverter(value).ConvertToString(value);
			}
		}

		public event EventHandler ValueChanged;

		public void BeginInit() { }

		public void EndInit() { }

		private void SetValue(object newValue)
		{
			if (object.Equals(this.value, newValue))
				return;

			this.value = newValue;
			// A Color value gets a color box left of the text.
			this.Padding = new Padding(newValue is Color ? ColorBoxWidth : 0, 0, 0, 0);
			this.Invalidate();
			if (this.ValueChanged != null)
				this.ValueChanged(this, EventArgs.Empty);
		}

		/// <summary>
		/// Enter takes typed text as the value, through the data filter when there is one, and is
		/// then raised as this control's KeyDown.
		/// </summary>
		private void comboBox_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter && this.comboBox.DropDownStyle == ComboBoxStyle.DropDown)
			{
				object text = this.comboBox.Text;
				if (this.DataFilter != null)
					text = this.DataFilter.Convert(new EditorDataFilterConvertArgs(ConversionDirection.EditorToOwner, text));
				this.SetValue(text);
			}
			this.OnKeyDown(e);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if (!(this.value is Color))
				return;

			Rectangle box = new Rectangle(2, 2, ColorBoxWidth - 4, this.Height - 4);
			this.DrawElement(new ColorBoxUIElement(this, box, this.value), e.Graphics, new AppearanceData(), delegate (UIElementDrawParams drawParams)
			{
				using (SolidBrush brush = new SolidBrush((Color)this.value))
					drawParams.Graphics.FillRectangle(brush, box);
			});
		}

		/// <summary>
		/// Takes Enter as input, so it reaches KeyDown.
		/// </summary>
		private class EditorComboBox : ComboBox
		{
			protected override bool IsInputKey(Keys keyData)
			{
				return keyData == Keys.Enter || base.IsInputKey(keyData);
			}
		}
	}
}
