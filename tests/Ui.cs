/*
 * Shows controls in a real form and drives them by feeding raw window messages to their own
 * handlers, so tests reach the same code paths as user input. Show must come first so the controls
 * have handles. Answer arms a timer that acts on a later modal dialog.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Tests
{
	/// <summary>
	/// Hosts controls in a shown form and gives them input through their own message handling.
	/// </summary>
	internal static class Ui
	{
		internal static Form Show(params Control[] controls)
		{
			Form form = new Form();
			form.ClientSize = new Size(600, 400);
			form.Controls.AddRange(controls);
			form.Show();
			// Pumps pending messages so the form is fully shown before the test drives it.
			Application.DoEvents();
			return form;
		}

		internal static T Find<T>(Control root, Func<T, bool> match = null) where T : Control
		{
			foreach (Control child in root.Controls)
			{
				T found = child as T;
				// Depth-first: a child of the wrong type, or one the predicate rejects, still has
				// its own subtree searched.
				if (found == null || (match != null && !match(found)))
					found = Find(child, match);
				if (found != null)
					return found;
			}
			return null;
		}

		internal static void Key(Control control, Keys key)
		{
			Message message = Message.Create(control.Handle, 0x100, (IntPtr)key, IntPtr.Zero);
			// Preprocessing first lets dialog and shortcut keys act as in real dispatch, and only
			// unhandled keys reach the control.
			if (!control.PreProcessMessage(ref message))
				control.WindowTarget.OnMessage(ref message);
			Application.DoEvents();
		}

		internal static void Click(Control control, MouseButtons button, int x, int y)
		{
			int down = button == MouseButtons.Left ? 0x201 : 0x204;
			// x fills the low 16 bits and y the high, e.g. x=10, y=20 gives 0x14000A.
			IntPtr point = (IntPtr)((y << 16) | x);
			Message message = Message.Create(control.Handle, down, (IntPtr)(button == MouseButtons.Left ? 1 : 2), point);
			control.WindowTarget.OnMessage(ref message);
			message = Message.Create(control.Handle, down + 1, IntPtr.Zero, point);
			control.WindowTarget.OnMessage(ref message);
			Application.DoEvents();
		}

		/// <summary>
		/// Answers the next modal dialog with its button of that caption, after typing the file
		/// name into a file dialog's name box.
		/// </summary>
		internal static void Answer(string caption, string fileName = null)
		{
			// Polls every 50 ms, because the dialog blocks its caller, and keeps polling until a
			// matching button appears.
			Timer timer = new Timer();
			timer.Interval = 50;
			timer.Tick += delegate
			{
				foreach (Form form in Application.OpenForms.Cast<Form>().Where(form => form.Modal).ToArray())
				{
					Button button = Find<Button>(form, b => b.Text.Replace("&", "") == caption);
					if (button != null)
					{
						timer.Dispose();
						if (fileName != null)
							Find<ComboBox>(form, box => box.DropDownStyle == ComboBoxStyle.DropDown).Text = fileName;
						button.PerformClick();
					}
				}
			};
			timer.Start();
		}
	}
}
