using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Enterprise.Tests.WinControls.Inputs
{
    // Drives windows as a user does under Xvfb: a real message loop runs between the steps, and
    // the mouse and keys come from the X server through xdotool.
    static class Ui
    {
        static Point s_last;

        // Mono's file dialog opens at the folder saved last in ~/.mono and, when that folder is
        // gone, at the desktop, which here has no folder, so it refuses the chosen file with a
        // message box. The dialogs here open in the temp folder, which stays.
        static Ui()
        {
            typeof(Form).Assembly.GetType("System.Windows.Forms.MWFConfig").GetMethod("SetValue")
                .Invoke(null, new object[] { "FileDialog", "LastFolder", Path.GetTempPath() });
        }

        // Runs the message loop, dialog keys (Tab, Enter) included, until done holds. The end is
        // asked for again on every tick, since a nested loop (a drag, a dialog) may take a request.
        static void RunUntil(Func<bool> done)
        {
            var context = new ApplicationContext();
            var timer = new Timer { Interval = 10 };
            timer.Tick += (s, e) => { if (done()) context.ExitThread(); };
            timer.Start();
            Application.Run(context);
            timer.Dispose();
        }

        public static void Pump(int ms)
        {
            var end = DateTime.Now.AddMilliseconds(ms);
            RunUntil(() => DateTime.Now >= end);
        }

        public static bool Until(Func<bool> done, int ms = 3000)
        {
            var end = DateTime.Now.AddMilliseconds(ms);
            RunUntil(() => done() || DateTime.Now >= end);
            return done();
        }

        // A plain host form at the screen's top-left, shown and holding the keyboard focus.
        public static Form Host(int width = 600, int height = 420)
        {
            var form = new Form
            {
                StartPosition = FormStartPosition.Manual,
                Location = new Point(0, 0),
                Size = new Size(width, height)
            };
            return Show(form);
        }

        public static Form Show(Form form)
        {
            form.Show();
            Pump(200);
            X("windowfocus --sync " + form.Handle.ToInt64());
            Activate(form);
            return form;
        }

        [DllImport("libX11")]
        static extern IntPtr XOpenDisplay(IntPtr name);
        [DllImport("libX11")]
        static extern IntPtr XDefaultRootWindow(IntPtr display);
        [DllImport("libX11")]
        static extern IntPtr XInternAtom(IntPtr display, string name, bool onlyIfExists);
        [DllImport("libX11")]
        static extern int XChangeProperty(IntPtr display, IntPtr window, IntPtr property, IntPtr type, int format, int mode, ref IntPtr data, int count);
        [DllImport("libX11")]
        static extern int XCloseDisplay(IntPtr display);

        // Xvfb runs no window manager; this does its part of naming the active window (the root's
        // _NET_ACTIVE_WINDOW, of type WINDOW), which Mono turns into Activated and Deactivate.
        public static void Activate(Form form)
        {
            var display = XOpenDisplay(IntPtr.Zero);
            var window = form.Handle;
            XChangeProperty(display, XDefaultRootWindow(display), XInternAtom(display, "_NET_ACTIVE_WINDOW", false), (IntPtr)33, 32, 0, ref window, 1);
            XCloseDisplay(display);
            Pump(300);
        }

        public static void X(string args)
        {
            using (var p = Process.Start(new ProcessStartInfo("xdotool", args) { UseShellExecute = false }))
            {
                // The loop runs on a while after xdotool ends, so the last events are handled
                // inside it and not cut short.
                var end = DateTime.MaxValue;
                RunUntil(() =>
                {
                    if (end == DateTime.MaxValue && p.HasExited) end = DateTime.Now.AddMilliseconds(150);
                    return DateTime.Now >= end;
                });
            }
        }

        // Moves there first, as a hand does. Mono takes two quick clicks at the same point of two
        // windows for a double click, so a click never lands where the last one did.
        public static void Click(Control c, int x, int y)
        {
            var at = new Point(x, y);
            if (at == s_last) at.X++;
            s_last = at;
            var p = c.PointToScreen(at);
            X("mousemove " + p.X + " " + p.Y);
            X("click 1");
        }

        public static void Click(Control c)
        {
            Click(c, c.Width / 2, c.Height / 2);
        }

        public static void Drag(Control c, Point from, Point to)
        {
            var a = c.PointToScreen(from);
            var b = c.PointToScreen(to);
            X("mousemove " + a.X + " " + a.Y + " sleep 0.3");
            X("mousedown 1 sleep 0.2 mousemove " + (a.X + 5) + " " + a.Y
                + " sleep 0.2 mousemove " + b.X + " " + b.Y + " sleep 0.3 mouseup 1");
        }

        public static void Type(string text)
        {
            X("type --delay 30 \"" + text + "\"");
        }

        public static void Key(string key)
        {
            X("key " + key);
        }

        // Acts on the next window of that type (Mono's dialogs are forms of their own), from
        // inside the modal loop that shows it, once it has stood for a moment as it would before
        // a person (Mono's file dialog still reads its folder's thumbnails at first).
        public static void OnDialog(string type, Action<Form> act)
        {
            var timer = new Timer { Interval = 500 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms)
                {
                    if (f.GetType().Name == type && f.Visible)
                    {
                        timer.Dispose();
                        Activate(f);
                        act(f);
                        return;
                    }
                }
            };
            timer.Start();
        }

        public static T Find<T>(Control parent, Func<T, bool> match) where T : Control
        {
            foreach (Control c in parent.Controls)
            {
                if (c is T && match((T)c)) return (T)c;
                var found = Find(c, match);
                if (found != null) return found;
            }
            return null;
        }

        // Mono's file dialog: the file name box is the upper of its two plain combo boxes (the
        // lower one holds the file types).
        public static void ChooseFile(Form dialog, string path, string button = "Open")
        {
            var boxes = new List<ComboBox>();
            Find<ComboBox>(dialog, c => { if (c.GetType() == typeof(ComboBox)) boxes.Add(c); return false; });
            boxes.OrderBy(c => c.Top).First().Text = path;
            Press(dialog, button);
        }

        public static void Press(Control parent, string text)
        {
            Find<Button>(parent, b => b.Text.Replace("&", "") == text).PerformClick();
        }

        public static Bitmap Draw(Control c)
        {
            var bitmap = new Bitmap(c.Width, c.Height);
            c.DrawToBitmap(bitmap, new Rectangle(0, 0, c.Width, c.Height));
            return bitmap;
        }
    }
}
