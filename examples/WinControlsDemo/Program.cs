using System;
using System.Windows.Forms;

namespace WinControlsDemo
{
    // The WinControls library's one short example: a form that places a few of its controls.
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new DemoForm());
        }
    }
}
