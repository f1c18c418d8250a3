/*
 * Static helpers for Windows Forms screens. The deferred helpers (call a method by name, focus a
 * control, set a property, flash a control) each pack their inputs into a small argument object
 * and hang it on a new Windows Forms timer's Tag. A private Tick handler later unpacks that object
 * on the UI thread. The call, focus and property handlers stop their timer on the first tick,
 * while the flash handler keeps toggling until its time runs out. Other helpers walk parent chains
 * for effective enabled and visible state, number tab order by screen position, place popup forms,
 * raise events by reading a component's private handler list through reflection, show a dialog
 * over a translucent mask form, and fetch one row from several kinds of data source.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using Microsoft.Common;
using System.Reflection;
using System.ComponentModel;

namespace Microsoft.WinControls.Common
{
    /// <summary>
    /// 用户界面辅助类
    /// </summary>
    public class UIAssistor
    {
        // 用于闪动控件的定时器
        private static Timer m_flashTimer = null;

        /// <summary>
        /// 异步调用方法
        /// </summary>
        /// <param name="_object"></param>
        /// <param name="_method"></param>
        /// <param name="_mseconds"></param>
        /// <param name="_params"></param>
        public static void AsyncCall(object _object, string _method, object[] _params = null, int _mseconds = 250) {
            // The target, method name and arguments wait in the timer's Tag until
            // asyncCallTimer_tick runs after _mseconds milliseconds. That is on the UI thread's
            // message loop, not on another thread.
            AsyncCallArgData arg = new AsyncCallArgData();
            arg.Source = _object;
            arg.Action = _method;
            arg.Parameters = _params;
            // Each call gets its own timer, so several pending calls do not share state. The Tick
            // handler stops the timer after its first tick.
            Timer timer = new Timer();
            timer.Tag = arg;
            timer.Interval = _mseconds;
            timer.Tick += new EventHandler(asyncCallTimer_tick);
            timer.Start();
        }

        /// <summary>
        /// 异步设置需要定位的控件
        /// </summary>
        /// <param name="_ctl"></param>
        /// <param name="_isSelect"></param>
        public static void AsyncSetFocus(Control _ctl, bool _isSelect = false) {
            // Uses the same 250 ms default delay as AsyncCall.
            AsyncSetFocus(_ctl, 250, _isSelect);
        }

        /// <summary>
        /// 异步设置定位控件的方法
        /// </summary>
        /// <param name="_ctl"></param>
        /// <param name="_ss"></param>
        /// <param name="_isSelect"></param>
        public static void AsyncSetFocus(Control _ctl, int _ss, bool _isSelect = false) {
            // After _ss milliseconds, asyncSetFocusTimer_tick focuses the control. When _isSelect
            // is true and the control is a TextBox, it also selects all of its text.
            AsyncSetFocusArgData arg = new AsyncSetFocusArgData();
            arg.Sender = _ctl;
            arg.IsSelectText = _isSelect;
            Timer timer = new Timer();
            timer.Tag = arg;
            timer.Interval = _ss;
            timer.Tick += new EventHandler(asyncSetFocusTimer_tick);
            timer.Start();
        }

        /// <summary>
        /// 异步设置对象属性值
        /// </summary>
        /// <param name="_object"></param>
        /// <param name="_fldName"></param>
        /// <param name="_fldValue"></param>
        public static void AsyncSetObjectValue(object _object, string _fldName, object _fldValue, int _interval = 200) {
            // Entity.SetProperty applies the value after _interval milliseconds. The default here
            // is 200, not the 250 used by the other deferred helpers.
            AsyncSetObjectValueArgData arg = new AsyncSetObjectValueArgData();
            arg.Source = _object;
            arg.PropertyName = _fldName;
            arg.PropertyValue = _fldValue;
            Timer timer = new Timer();
            timer.Tag = arg;
            timer.Interval = _interval;
            timer.Tick += new EventHandler(asyncSetObjectValueTimer_tick);
            timer.Start();
        }

        /// <summary>
        /// 闪动指定的对象
        /// </summary>
        /// <param name="_ctl"></param>
        /// <param name="_ss"></param>
        public static void SetCtrlFLash(Control _ctl, int _ss = 300) {
            // Flashes for 3 seconds, toggling visibility every _ss milliseconds.
            SetCtrlFLash(_ctl, 3, _ss);
        }

        /// <summary>
        /// 闪动指定的对象
        /// </summary>
        /// <param name="_ctl"></param>
        /// <param name="_totalSeconds"></param>
        /// <param name="_ss"></param>
        public static void SetCtrlFLash(Control _ctl, int _totalSeconds, int _ss = 300) {
            // A null control is ignored, and no timer is created.
            if (_ctl == null) return;
            // Only the most recently started flash is kept in m_flashTimer. If it belongs to the
            // same control, it is stopped so that two timers do not toggle one control out of
            // step. A running flash on a different control is left alone.
            if (m_flashTimer != null && (m_flashTimer.Tag as FlashArgData).Sender == _ctl) {
                m_flashTimer.Stop();
            }
            FlashArgData arg = new FlashArgData();
            // StartTime and Seconds are compared against the clock on every tick in
            // flashTimer_tick to decide when to stop.
            arg.StartTime = DateTime.Now;
            arg.Sender = _ctl;
            arg.Seconds = _totalSeconds;

            Timer timer = new Timer();
            timer.Tag = arg;
            timer.Interval = _ss;
            timer.Tick += new EventHandler(flashTimer_tick);
            timer.Start();
            // Replaces the tracked timer. An earlier flash on another control can no longer be
            // stopped from here, but it still ends by itself when its time is up.
            m_flashTimer = timer;
        }

        /// <summary>
        /// 控件是否有效，如果父控件都有效，则return true
        /// </summary>
        /// <param name="_control"></param>
        /// <returns></returns>
        public static bool GetControlEnabled(Control _control) {
            // Climbs from the control through every parent, so one disabled ancestor makes the
            // result false. A null control returns true because the loop never runs.
            Control ctl = _control;
            while (ctl != null) {
                if (!ctl.Enabled) return false;
                ctl = ctl.Parent;
            }
            return true;
        }

        /// <summary>
        /// 控件是否显示，如果父控件都显示，则return true
        /// </summary>
        /// <param name="_control"></param>
        /// <returns></returns>
        public static bool GetControlVisible(Control _control) {
            // Same parent walk as GetControlEnabled, but for Visible. A null control also returns
            // true.
            Control ctl = _control;
            while (ctl != null) {
                if (!ctl.Visible) return false;
                ctl = ctl.Parent;
            }
            return true;
        }

        /// <summary>
        /// 设置子控件的层次关系
        /// </summary>
        /// <param name="_workPanel"></param>
        public static void SetChildLayer(Control _workPanel) {
            //给容器中的所有控件添加排序码，使用控件的Y坐标（左面5位）＋x坐标（右面5位）
            List<Control> list = SortControls(_workPanel);

            //设置子控件的层次关系
            for (int i = 0; i < list.Count; i++) {
                // Positions in sorted order are spaced 10000 apart. For example, three children
                // get 0, 10000 and 20000, which leaves room for the children of a panel to be
                // numbered right after it.
                list[i].TabIndex = 10000 * i;
                list[i].TabStop = true;
            }

            //设置底层控件(类似Panel、PanelEx控件)的层次关系
            for (int i = 0; i < _workPanel.Controls.Count; i++) {
                // Second pass over the direct children in collection order. A Panel or PanelEx
                // numbers its own children by position, starting at its TabIndex + 1. For example,
                // a panel at 10000 gives its children 10001, 10002 and so on.
                Control ctl = _workPanel.Controls[i];
                if (ctl is Panel || ctl is PanelEx) {
                    int length = ctl.Controls.Count.ToString().Length;
                    list = SortControls(ctl);
                    for (int j = 0; j < list.Count; j++) {
                        list[j].TabIndex = ctl.TabIndex + j + 1;
                    }
                } else {
                    ctl.TabStop = true;
                }
            }
        }

        /// <summary>
        /// 获取弹出窗体的位置
        /// </summary>
        /// <param name="_ctl"></param>
        /// <param name="_popupForm"></param>
        /// <returns></returns>
        public static Point GetPopupFormLoction(Control _ctl, Form _popupForm) {
            // Places the popup under _ctl and moves it when it would pass the right or bottom edge
            // of the first screen's working area. _ctl must have a parent.
            int x = _ctl.Left;
            int y = _ctl.Top;
            int w = _ctl.Width;
            int h = _ctl.Height;
            Size size = _popupForm.Size;

            // Start point is one pixel below the control's bottom-left corner, converted from the
            // parent's client coordinates to screen coordinates.
            Point pLct = _ctl.Parent.PointToScreen(new Point(x, y + h + 1));
            //检查是否超过宽度
            if (pLct.X + size.Width > Screen.AllScreens[0].WorkingArea.Width) {
                // Too wide: the popup moves left by the width difference so its right edge lines
                // up with the control's. For example, a popup 300 wide under a control 100 wide
                // moves 200 left, and the result is clamped at 0.
                pLct.X = pLct.X - (size.Width - w);
                if (pLct.X < 0) pLct.X = 0;
            }
            //检查是否超过高度
            if (pLct.Y + size.Height > Screen.AllScreens[0].WorkingArea.Height) {
                // Too tall: the popup moves up by the control height plus its own height, so it
                // sits above the control. The earlier 1-pixel gap stays in, which puts the popup's
                // bottom edge one pixel below the control's top. The result is clamped at 0.
                pLct.Y = pLct.Y - (h + size.Height);
                if (pLct.Y < 0) pLct.Y = 0;
            }
            return pLct;
        }

        /// <summary>
        /// 获取屏幕信息
        /// </summary>
        /// <param name="_ctl"></param>
        /// <returns></returns>
        public static Point GetScreenLoction(Control _ctl) {
            // Same point as the start of GetPopupFormLoction, one pixel below the control's
            // bottom-left corner in screen coordinates, with no screen-edge adjustment.
            int x = _ctl.Left;
            int y = _ctl.Top;
            int h = _ctl.Height;

            Point pLct = _ctl.Parent.PointToScreen(new Point(x, y + h + 1));

            return pLct;
        }

        /// <summary>
        /// 设置控件背景
        /// </summary>
        /// <param name="_ctl"></param>
        /// <param name="_img"></param>
        /// <param name="_isDesignerMode"></param>
        public static void SetControlBackgrounImage(Control _ctl, Bitmap _img, bool _isDesignerMode = false) {
            // At runtime, the image passes through GraphicsTool's transparency step. If the
            // control or any ancestor is disabled, GetDisableImage is also applied with true and
            // 60. In designer mode, the bitmap is assigned unchanged.
            if (!_isDesignerMode) {
                _img = GraphicsTool.GetTransparentBackgroundImage(_img);
                bool isEnabled = UIAssistor.GetControlEnabled(_ctl);
                if (!isEnabled) {
                    _img = GraphicsTool.GetDisableImage(_img, true, 60);
                }
            }
            _ctl.BackgroundImage = _img;
        }

        /// <summary>
        /// 得到指定事件的执行列表
        /// </summary>
        /// <param name="_object"></param>
        /// <param name="_eventName"></param>
        /// <param name="_eventType"></param>
        /// <returns></returns>
        public static Delegate[] GetObjectEventList(object _object, string _eventName, Type _eventType) {
            // Reads the non-public instance property Events by reflection; for a Component this is
            // its EventHandlerList. Handlers in that list are stored under key objects, so the key
            // is read from a non-public static field named _eventName on _eventType, matched
            // without regard to case.
            PropertyInfo pi = _object.GetType().GetProperty("Events", BindingFlags.NonPublic | BindingFlags.Instance);
            if (pi != null) {
                object events = pi.GetValue(_object, null);
                if (events != null && events is EventHandlerList) {
                    EventHandlerList list = (EventHandlerList)events;
                    FieldInfo fi = _eventType.GetField(_eventName, BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.IgnoreCase);
                    if (fi == null) return null;
                    // For a static field, GetValue ignores the instance argument; the value is the
                    // key object used to index the handler list.
                    Delegate d = list[fi.GetValue(_object)];
                    // Null when no handler is attached under that key.
                    if (d == null) return null;
                    return d.GetInvocationList();
                }
            }
            // Null also when the object has no Events property or its value is not an
            // EventHandlerList.
            return null;
        }

        /// <summary>
        /// 调用控件的事件集合
        /// </summary>
        /// <param name="_object"></param>
        /// <param name="_e"></param>
        /// <param name="_eventName"></param>
        public static void CallEvent(object _object, EventArgs _e, string _eventName = "EventClick") {
            // The key field is looked up on Control, so _eventName must name a static field of
            // Control, such as the default EventClick. Each attached handler is invoked in turn
            // with (_object, _e), without going through the control's protected On... method.
            Delegate[] eventAry = GetObjectEventList(_object, _eventName, typeof(Control));
            if (eventAry == null) return;
            foreach (Delegate de in eventAry) {
                MethodInfo mi = de.Method;
                // DynamicInvoke wraps any exception from a handler in TargetInvocationException,
                // and the remaining handlers are then not called.
                de.DynamicInvoke(new object[] { _object, _e });
            }
        }

        /// <summary>
        /// 基操作变遮幕方法
        /// </summary>
        /// <param name="_parentForm"></param>
        /// <param name="_form"></param>
        /// <param name="_isScreenCenter"></param>
        /// <returns></returns>
        public static DialogResult ShowMaskDialog(Form _parentForm, Form _form, bool _isScreenCenter = true) {
            // Default look: a black mask at 0.6 opacity, with white as the dialog's work-area
            // color.
            Color maskColor = Color.Black;
            return ShowMaskDialog(_parentForm, _form, maskColor, 0.6, Color.White, _isScreenCenter);
        }

        /// <summary>
        /// 基操作变遮幕方法
        /// </summary>
        /// <param name="_parentForm"></param>
        /// <param name="_form"></param>
        /// <param name="_isScreenCenter"></param>
        /// <param name="_backColor"></param>
        /// <param name="_opacity"></param>
        /// <param name="_maskColor"></param>
        /// <returns></returns>
        public static DialogResult ShowMaskDialog(Form _parentForm, Form _form, Color _maskColor, double _opacity, Color _backColor, bool _isScreenCenter = true) {
            // The mask form covers the parent's location and size at _opacity, and receives _form
            // through its Dialog property. The value returned is the mask's own ShowDialog result.
            FrmMask frmMask = new FrmMask();
            frmMask.StartPosition = FormStartPosition.Manual;
            frmMask.Location = _parentForm.Location;
            frmMask.ShowInTaskbar = false;
            frmMask.Width = _parentForm.Width;
            frmMask.Height = _parentForm.Height;
            frmMask.WindowState = FormWindowState.Normal;
            frmMask.MinimizeBox = false;
            frmMask.MaximizeBox = false;
            frmMask.Opacity = _opacity;
            frmMask.BackColor = _maskColor;
            frmMask.Dialog = _form;

            _form.StartPosition = FormStartPosition.Manual;
            _form.ShowInTaskbar = false;
            _form.Padding = new Padding(0);

            //调配一个特殊窗体的颜色
            int r = _backColor.R;
            int g = _backColor.G;
            int b = _backColor.B;
            // A color just off _backColor becomes both the dialog's BackColor and its
            // TransparencyKey, so the dialog's bare background is see-through. Each channel above
            // 2 drops by 2; otherwise red rises by 1 and green and blue by 2. For example, White
            // (255,255,255) gives (253,253,253) and Black gives (1,2,2).
            r = r > 2 ? r - 2 : r + 1;
            g = g > 2 ? g - 2 : g + 2;
            b = b > 2 ? b - 2 : b + 2;

            _form.TransparencyKey = Color.FromArgb(r, g, b);
            _form.BackColor = Color.FromArgb(r, g, b);

            // Because the form background is now the transparency key, a FlatDialogBase is handed
            // the real _backColor as its WorkAreaColor, along with a reference to the mask.
            if (_form is Base.FlatDialogBase) {
                Base.FlatDialogBase flatDialog = _form as Base.FlatDialogBase;
                flatDialog.WorkAreaColor = _backColor;
                flatDialog.MaskForm = frmMask;
            }

            if (_isScreenCenter) {
                // Centers the dialog over the mask, whose position equals the parent's. Negative
                // results clamp to 0. For example, a parent 400 wide at Left 20 with a dialog 500
                // wide gives 20 + (-50) = -30, which becomes 0.
                int left = frmMask.Left + (_parentForm.Width - _form.Width) / 2;
                int top = frmMask.Top + (_parentForm.Height - _form.Height) / 2;

                if (left < 0) left = 0;
                if (top < 0) top = 0;

                _form.Location = new Point(left, top);
            }

            // Blocks until the mask form closes.
            DialogResult result = frmMask.ShowDialog();
            return result;
        }

        #region process执行的处理
        /// <summary>
        /// 设置指定进程的窗口是否可见
        /// </summary>
        /// <param name="_processName"></param>
        /// <param name="_isVisible"></param>
        public static void SetProcessWindowVisible(string _processName, bool _isVisible) {
            // Finds a window by its title via WinApi.FindWindow with no class name, and does
            // nothing when none matches. ShowWindow receives 1 to show the window and 0 to hide
            // it.
            IntPtr wptr = Base.WinApi.FindWindow(null, _processName);
            if (wptr != IntPtr.Zero) {
                Base.WinApi.ShowWindow(wptr, (uint)(_isVisible ? 1 : 0));
            }
        }
        #endregion

        /// <summary>
        /// 从数据源中对应的行对象
        /// </summary>
        /// <param name="_dataSource"></param>
        /// <param name="_rowIndex"></param>
        /// <returns></returns>
        public static object GetDataSourceItem(object _dataSource, int _rowIndex) {
            // Chooses a branch by the lower-cased type name, so only types named exactly DataTable
            // or DataView take the first two cases; other types fall to default. An index at or
            // past the end returns null instead of throwing.
            string lname = _dataSource.GetType().Name.ToLower();
            object obj = null;
            switch (lname) {
                case "datatable":
                    DataTable dt = _dataSource as DataTable;
                    if (dt.Rows.Count > _rowIndex) obj = dt.Rows[_rowIndex];
                    break;
                case "dataview":
                    DataView view = _dataSource as DataView;
                    // A DataView yields the underlying DataRow rather than the DataRowView.
                    if (view.Count > _rowIndex) obj = view[_rowIndex].Row;
                    break;
                default:
                    System.Collections.IList list = null;
                    // A BindingSource is unwrapped to its DataSource. If that is a DataTable, the
                    // row is taken from tbl.Rows in table order.
                    object src = _dataSource is BindingSource ? (_dataSource as BindingSource).DataSource : _dataSource;
                    if (src is DataTable) {
                        DataTable tbl = src as DataTable;
                        if (tbl.Rows.Count > _rowIndex) obj = tbl.Rows[_rowIndex];
                        break;
                    }
                    // Otherwise the source, directly or inside the BindingSource, is used as an
                    // IList. A source that is not an IList leaves list null, and the Count access
                    // below then throws.
                    if (_dataSource is BindingSource) {
                        list = (_dataSource as BindingSource).DataSource as System.Collections.IList;
                    } else {
                        list = _dataSource as System.Collections.IList;
                    }
                    if (list.Count > _rowIndex) obj = list[_rowIndex];
                    break;
            }
            return obj;
        }

        #region 内部处理程序
        // 异步调用方法处理
        private static void asyncCallTimer_tick(object sender, EventArgs e) {
            // Any exception from the lookup or from the called method is swallowed here.
            try {
                Timer timer = sender as Timer;
                AsyncCallArgData arg = timer.Tag as AsyncCallArgData;
                // The timer is stopped before the call, so the target runs once even if the call
                // takes longer than the interval.
                timer.Stop();

                // Calls the method named Action on Source with Parameters through
                // Microsoft.Common.Assemble.
                Microsoft.Common.Assemble.Call(arg.Source, arg.Action, arg.Parameters);
            } catch { }
        }

        // 异步设置焦点到控件上
        private static void asyncSetFocusTimer_tick(object sender, EventArgs e) {
            try {
                Timer timer = sender as Timer;
                AsyncSetFocusArgData arg = timer.Tag as AsyncSetFocusArgData;
                arg.Sender.Focus();
                // SelectAll applies only to a TextBox; any other control just receives focus.
                if (arg.IsSelectText && arg.Sender is TextBox) (arg.Sender as TextBox).SelectAll();
                timer.Stop();
            } catch { }
        }

        private static void asyncSetObjectValueTimer_tick(object sender, EventArgs e) {
            try {
                Timer timer = sender as Timer;
                AsyncSetObjectValueArgData arg = timer.Tag as AsyncSetObjectValueArgData;
                // Stopped before the assignment, so the property is set at most once.
                timer.Stop();

                // Assigns PropertyValue to the member named PropertyName through
                // Entity.SetProperty. Failures are swallowed by the catch.
                Entity.SetProperty(arg.Source, arg.PropertyName, arg.PropertyValue);
            } catch { }
        }

        private static void flashTimer_tick(object sender, EventArgs e) {
            try {
                Timer timer = sender as Timer;
                FlashArgData arg = timer.Tag as FlashArgData;
                DateTime dt = DateTime.Now;
                // Once more than Seconds have passed since StartTime, the control is made visible
                // and the timer stops, so a flash ends with the control shown. For example, 3
                // seconds at 300 ms gives about ten toggles.
                if ((dt - arg.StartTime).TotalSeconds > arg.Seconds) {
                    arg.Sender.Visible = true;
                    timer.Stop();
                    return;
                }
                arg.Sender.Visible = !arg.Sender.Visible;    //闪动效果
            }
            catch { }
        }

        // 按规则排控件
        private static List<Control> SortControls(Control _parent) {
            // Gives each child a numeric position key, keeps a key-to-control map, sorts the keys
            // ascending and returns the controls in that order: top to bottom, then left to right.
            Dictionary<long, Control> dic = new Dictionary<long, Control>();
            List<long> list = new List<long>();  //要排序的码值集合
            long key;
            foreach (Control ctl in _parent.Controls) {
                // The key joins a five-wide Y code and then a five-wide X code, giving an order by
                // row and then by column. Two controls at the same location make the same key, so
                // the later one takes the next free key.
                key = long.Parse(Tool.ConvertToCode(ctl.Location.Y, 5) + Tool.ConvertToCode(ctl.Location.X, 5));
                while (dic.ContainsKey(key)) key++;
                dic.Add(key, ctl);
                list.Add(key);
            }

            //排序
            for (int i = 0; i < list.Count; i++) {
                // Exchange sort: after pass i, position i holds the smallest remaining key, so the
                // list ends up ascending.
                for (int m = i + 1; m < list.Count; m++) {
                    if (list[i] > list[m]) {
                        long l = list[i];
                        list[i] = list[m];
                        list[m] = l;
                    }
                }
            }

            // The sorted keys are mapped back to their controls; keys made unique above map to
            // exactly one control each.
            List<Control> lstCtl = new List<Control>();
            foreach (long l in list) {
                lstCtl.Add(dic[l]);
            }

            return lstCtl;
        }
        #endregion
    }
    #region 异步调用的参数
    /// <summary>
    /// 异步调用的参数类
    /// </summary>
    public class AsyncCallArgData
    {
        /// <summary>
        /// Stored in the timer's Tag by AsyncCall and read back in asyncCallTimer_tick.
        /// </summary>
        private object m_source;
        private string m_action;
        private string m_index;
        /// <summary>
        /// Parameters may be null, which is AsyncCall's default.
        /// </summary>
        public object[] Parameters;

        public object Source { get { return m_source; } set { m_source = value; } }
        public string Action { get { return m_action; } set { m_action = value; } }
        public string Index { get { return m_index; } set { m_index = value; } }
    }

    /// <summary>
    /// 异步设置控件得到焦点的参数
    /// </summary>
    public class AsyncSetFocusArgData
    {
        /// <summary>
        /// Stored in the timer's Tag by AsyncSetFocus and read in asyncSetFocusTimer_tick.
        /// </summary>
        private Control m_sender;
        private bool m_yn;

        public Control Sender { get { return m_sender; } set { m_sender = value; } }
        /// <summary>
        /// IsSelectText is backed by m_yn.
        /// </summary>
        public bool IsSelectText { get { return m_yn; } set { m_yn = value; } }
    }

    /// <summary>
    /// 异步调用的参数类
    /// </summary>
    public class AsyncSetObjectValueArgData
    {
        /// <summary>
        /// Stored in the timer's Tag by AsyncSetObjectValue and read in
        /// asyncSetObjectValueTimer_tick.
        /// </summary>
        private object m_source;
        private string m_name;
        private object m_value;

        public object Source { get { return m_source; } set { m_source = value; } }
        public string PropertyName { get { return m_name; } set { m_name = value; } }
        public object PropertyValue { get { return m_value; } set { m_value = value; } }
    }
	#endregion

    #region 闪动处理
    /// <summary>
    /// 闪动的参数类
    /// </summary>
    public class FlashArgData
    {
        /// <summary>
        /// Seconds is the total flash duration, measured against the time elapsed since StartTime,
        /// not a count of ticks.
        /// </summary>
        private Control m_sender;
        private DateTime m_startTime;
        private int m_totalSeconds;

        public Control Sender { get { return m_sender; } set { m_sender = value; } }
        public DateTime StartTime { get { return m_startTime; } set { m_startTime = value; } }
        public int Seconds { get { return m_totalSeconds; } set { m_totalSeconds = value; } }
    }
    #endregion
}
