/*
 * Extension methods that show and hide a wait indicator over a control, optionally over its
 * nearest enclosing Form, and switch the mouse cursor to a wait cursor and back. Any exception
 * inside either call is swallowed.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Microsoft.WinControls.Common
{
    public static class ControlExtension
    {
        /// <summary>
        /// 进度条显示
        /// </summary>
        /// <param name="_container"></param>
        /// <param name="_isShowInParentForm">是否在附加窗体中显示（如果不是，则填满按钮后选控件）</param>
        public static void ShowWaitBar(this Control _container, bool _isShowInParentForm = true)
        {
            try
            {
                var container = _container;
                if (container == null) return;

                // The walk stops at the first Form or at the topmost parent, whichever comes
                // first, so HideWaitBar must get the same flag to reach the same container.
                if (_isShowInParentForm)
                    while (!(container is Form) && container.Parent != null)
                        container = container.Parent;

                container.BringToFront();
                container.Cursor = Cursors.WaitCursor;
                WaitBar.Show("", 100, 0, container, Color.White, false);
            }
            catch { }
        }

        /// <summary>
        /// 进度条不显示
        /// </summary>
        /// <param name="_container"></param>
        /// <param name="_isShowInParentForm">是否在附加窗体中显示（如果不是，则填满按钮后选控件）</param>
        public static void HideWaitBar(this Control _container, bool _isShowInParentForm = true)
        {
            try
            {
                var container = _container;
                if (container == null) return;

                if (_isShowInParentForm)
                {
                    while (!(container is Form) && container.Parent != null)
                    {
                        // Each control passed on the way up gets the default cursor back before
                        // the walk moves to its parent.
                        container.Cursor = Cursors.Default;
                        container = container.Parent;
                    }
                }
                WaitBar.Hide(container);
            }
            catch { }
            finally
            {
                // This runs even after an exception, so the starting control does not keep the
                // wait cursor.
                if (_container != null) _container.Cursor = Cursors.Default;
            }
        }
    }
}
