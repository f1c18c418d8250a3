/*
 * Helpers the grid tests use to act as a user would. Show hosts a control on a form at the screen
 * origin and runs its messages. Pump runs the message loop, then throws the first error raised in
 * a handler since the last pump. Raise, Click and MouseDown call a control's protected On...
 * methods by reflection. All, Find and PixelAt read back the child controls and the drawn pixels.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace Enterprise.Tests.WinControls.Grids
{
    // What the grid tests do as a user: show a control on a form, let its messages run, click.
    static class Ui
    {
        /// <summary>
        /// Holds the first handler error since the last Pump; later errors are dropped until Pump
        /// clears it.
        /// </summary>
        static Exception s_error;

        static Ui()
        {
            // An error in a handler is kept for Pump to throw, instead of Mono's error dialog.
            Application.ThreadException += (s, e) => s_error = s_error ?? e.Exception;
        }

        /// <summary>
        /// The caller disposes the returned form, and with it the hosted control.
        /// </summary>
        public static Form Show(Control control, int width = 700, int height = 450)
        {
            var form = new Form { Width = width, Height = height, StartPosition = FormStartPosition.Manual, Location = new Point(0, 0) };
            form.Controls.Add(control);
            form.Show();
            Pump();
            return form;
        }

        // Lets the messages run for the time given, or until the condition holds.
        public static void Pump(int milliseconds = 200, Func<bool> until = null)
        {
            // Stops at the deadline or once the condition holds. The condition is checked before
            // each pass, so if it already holds, no messages run.
            var end = DateTime.Now.AddMilliseconds(milliseconds);
            while (DateTime.Now < end && (until == null || !until()))
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            // Clears the error before throwing, so the next Pump does not report the same error
            // again.
            var error = s_error;
            s_error = null;
            if (error != null) throw new InvalidOperationException("A handler failed: " + error.Message, error);
        }

        // Raises a protected On... method, as the mouse or the keyboard would.
        public static void Raise(object target, string method, params object[] args)
        {
            // Walks from the control's own type up through its bases, one declaring type at a
            // time. The first method with the right name and parameter count is invoked.
            for (var type = target.GetType(); type != null; type = type.BaseType)
            {
                var m = type.GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly);
                if (m != null && m.GetParameters().Length == args.Length)
                {
                    m.Invoke(target, args);
                    return;
                }
            }
            // No type in the chain declares a method of that name with that many parameters.
            throw new MissingMethodException(target.GetType().Name, method);
        }

        public static void Click(Control control)
        {
            Raise(control, "OnClick", EventArgs.Empty);
        }

        public static void MouseDown(Control control, int x = 3, int y = 3)
        {
            Raise(control, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, x, y, 0));
        }

        public static IEnumerable<T> All<T>(Control parent) where T : Control
        {
            // Depth-first: each matching child comes before its own descendants, and the parent
            // itself is never included.
            foreach (Control child in parent.Controls)
            {
                if (child is T) yield return (T)child;
                foreach (var inner in All<T>(child)) yield return inner;
            }
        }

        public static Control Find(Control parent, string name)
        {
            // Searches all levels below the parent and takes the first match; with no match,
            // indexing the empty result throws.
            return parent.Controls.Find(name, true)[0];
        }

        public static Color PixelAt(Control control, Point point)
        {
            // Draws the whole control into a bitmap of its own size, so the point must lie within
            // the control or GetPixel throws.
            using (var bitmap = new Bitmap(control.Width, control.Height))
            {
                control.DrawToBitmap(bitmap, new Rectangle(0, 0, control.Width, control.Height));
                return bitmap.GetPixel(point.X, point.Y);
            }
        }
    }
}
