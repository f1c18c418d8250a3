/*
 * WinForms helpers for deferred calls, focus and flashing, tab order, popup placement, enable and
 * mask states, event invocation, modal dialogs over a mask, and reading rows from data sources.
 * The deferred helpers share one pattern. They pack arguments into one of the small data classes
 * at the end of the file and put it in the Tag of a new WinForms timer. A tick handler then reads
 * it back and acts on the UI thread. Two static fields hold shared state: the latest flash timer,
 * and a per-reference counter that lets only the newest of a burst of repeated calls run.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlTypes;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.WinControls.Base;
using Microsoft.Common;
using Microsoft.WinControls.Default;

namespace Microsoft.WinControls.Common
{
    public class UIAssistor
    {
        /// <summary>
        /// Holds the most recently started flash timer, so a new flash on the same control can stop
        /// the running one.
        /// </summary>
        private static System.Windows.Forms.Timer m_flashTimer = null;
        /// <summary>
        /// Maps each reference object to the sequence number of its latest AsyncNotRepeatCall. The
        /// entry is removed when that latest call runs.
        /// </summary>
        private static Dictionary<object, int> m_dicTracePointer = new Dictionary<object, int>();

        /// <summary>
        /// 启动时间
        /// </summary>
        public static DateTime StartTime;

        /// <summary>
        /// 延时异步调用,回调函数
        /// </summary>
        /// <param name="_object"></param>
        /// <param name="_method"></param>
        /// <param name="_params"></param>
        /// <param name="_mseconds"></param>
        public static void AsyncCall(object _object, string _method, object[] _params = null, int _mseconds = 250)
        {
            // The call runs once: on its first tick the handler stops and unhooks the timer, then
            // invokes _method on _object through Assemble.Call with _params. Refer stays null
            // here, so the repeat check never skips it.
            var argData = new AsyncCallArgData();
            argData.Source = _object;
            argData.Action = _method;
            argData.Parameters = _params;

            var timer2 = new System.Windows.Forms.Timer() { Tag = argData, Interval = _mseconds };
            timer2.Tick += new EventHandler(asyncCallTimer_tick); //定时轮询
            timer2.Start();
        }

        /// <summary>
        /// 异步调用不可重,某一进程最后一次请求
        /// </summary>
        /// <param name="_referObject">指示调用的参考对象,用于判定不重调用 </param>
        /// <param name="_object"></param>
        /// <param name="_method"></param>
        /// <param name="_params"></param>
        /// <param name="_mseconds"></param>
        public static void AsyncNotRepeatCall(object _referObject, object _object, string _method, object[] _params = null, int _mseconds = 250)
        {
            var argData = new AsyncCallArgData();
            argData.Refer = _referObject;
            argData.Source = _object;
            argData.Action = _method;
            argData.Parameters = _params;
            // Each call bumps the counter for _referObject and stamps its own argData with the new
            // value. Example: three calls within the interval get pointers 1, 2 and 3. The first
            // two ticks see a counter of 3 and return without calling; the third removes the entry
            // and runs. A later call then starts again at 1.
            if (!m_dicTracePointer.ContainsKey(_referObject))
            {
                m_dicTracePointer.Add(_referObject, 0);
            }

            argData.Pointer = m_dicTracePointer[_referObject] = m_dicTracePointer[_referObject] + 1;

            var timer2 = new System.Windows.Forms.Timer() { Tag = argData, Interval = _mseconds };
            timer2.Tick += new EventHandler(asyncCallTimer_tick); //定时轮询
            timer2.Start();
        }

        /// <summary>
        /// Overload with the arguments swapped, so callers can pass the select flag first; it
        /// forwards to the interval-first version.
        /// </summary>
        public static void AsyncSetFocus(Control _ctl, bool _isSelect = false, int _span = 100)
        {
            AsyncSetFocus(_ctl, _span, _isSelect);
        }

        /// <summary>
        /// 延迟异步调用
        /// </summary>
        /// <param name="_ctl"></param>
        /// <param name="_ss"></param>
        /// <param name="_isSelect"></param>
        public static void AsyncSetFocus(Control _ctl, int _ss, bool _isSelect = false)
        {
            // On the tick, the handler focuses the control and, for a TextBox with _isSelect set,
            // selects all its text. It then stops the timer.
            var argData = new AsyncSetFocusArgData();
            argData.Sender = _ctl;
            argData.IsSelectText = _isSelect;

            var timer2 = new System.Windows.Forms.Timer() { Tag = argData, Interval = _ss };
            timer2.Tick += new EventHandler(asyncSetFocusTimer_tick); //定时轮询
            timer2.Start();
        }

        /// <summary>
        /// 调用显示控制
        /// </summary>
        /// <param name="_object"></param>
        /// <param name="_interval"></param>
        public static void AsyncShowControl(object _object, int _interval = 200)
        {
            // Shorthand for a deferred Visible = true through AsyncSetObjectValue.
            AsyncSetObjectValue(_object, "Visible", true, _interval);
        }

        /// <summary>
        /// 调用赋值
        /// </summary>
        /// <param name="_object"></param>
        /// <param name="_fldName"></param>
        /// <param name="_fldValue"></param>
        /// <param name="_interval"></param>
        public static void AsyncSetObjectValue(object _object, string _fldName, object _fldValue, int _interval = 200)
        {
            // The property is set by name through Entity.SetProperty once the timer first ticks.
            // Any exception there is swallowed by the handler.
            var argData = new AsyncSetObjectValueArgData();
            argData.Source = _object;
            argData.PropertyName = _fldName;
            argData.PropertyValue = _fldValue;

            var timer2 = new System.Windows.Forms.Timer() { Tag = argData, Interval = _interval };
            timer2.Tick += new EventHandler(asyncSetObjectValueTimer_tick); //定时轮询
            timer2.Start();
        }

        /// <summary>
        /// 设置闪动
        /// </summary>
        /// <param name="_ctl"></param>
        /// <param name="_ss"></param>
        public static void SetCtrlFLash(Control _ctl, int _ss = 300)
        {
            SetCtrlFLash(_ctl, 3, _ss);
        }

        /// <summary>
        /// _totalSeconds is the flashing duration measured from now, and _ss is the toggle interval
        /// in milliseconds.
        /// </summary>
        public static void SetCtrlFLash(Control _ctl, int _totalSeconds, int _ss = 300)
        {
            if (_ctl == null)
            {
                return;
            }

            if (m_flashTimer != null)
            {
                // Only the timer held in m_flashTimer is checked. A running flash on this control
                // is stopped only if it was the last one started; flashes on other controls keep
                // their own timers.
                if ((m_flashTimer.Tag as FlashArgData).Sender == _ctl)
                {
                    m_flashTimer.Stop();
                }
            }

            var argData = new FlashArgData();
            argData.StartTime = DateTime.Now;
            argData.Sender = _ctl;
            argData.Seconds = _totalSeconds;

            var timer2 = new System.Windows.Forms.Timer() { Tag = argData, Interval = _ss };
            timer2.Tick += new EventHandler(flashTimer_tick); //定时轮询
            timer2.Start();

            m_flashTimer = timer2;
        }

        /// <summary>
        /// 处理异步调用
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private static void asyncCallTimer_tick(object sender, EventArgs e)
        {
            try
            {
                // Stopping and unhooking on the first tick makes each deferred call run at most
                // once.
                var timer1 = sender as System.Windows.Forms.Timer;
                timer1.Stop();
                timer1.Tick -= new EventHandler(asyncCallTimer_tick);

                var ctlData = timer1.Tag as AsyncCallArgData;
                //如果有相同的对象存在则不操作
                if (ctlData.Refer != null && m_dicTracePointer.ContainsKey(ctlData.Refer))
                {
                    // A call is skipped only while the entry for its reference exists and holds a
                    // newer pointer. Once the newest call has run and removed the entry, a call
                    // firing later finds no entry and goes ahead.
                    if (m_dicTracePointer[ctlData.Refer] != ctlData.Pointer)
                    {
                        return;
                    }
                }

                object[] _params = ctlData.Parameters;
                // Removing the entry before the call resets the counter for that reference, so the
                // next AsyncNotRepeatCall starts a new burst. Any exception from the lookup or the
                // call is swallowed by the empty catch.
                if (ctlData.Refer != null && m_dicTracePointer.ContainsKey(ctlData.Refer))
                {
                    m_dicTracePointer.Remove(ctlData.Refer);
                }
                Assemble.Call(ctlData.Source, ctlData.Action, _params);
            }
            catch { }

            // A full garbage collection is forced after every deferred call, whether or not it
            // threw.
            GC.Collect();
        }

        /// <summary>
        /// 异步获取焦点
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private static void asyncSetFocusTimer_tick(object sender, EventArgs e)
        {
            try
            {
                var timer = sender as System.Windows.Forms.Timer;
                var ctlData = timer.Tag as AsyncSetFocusArgData;
                ctlData.Sender.Focus();
                if (ctlData.IsSelectText && ctlData.Sender is TextBox)
                {
                    (ctlData.Sender as TextBox).SelectAll();
                }
                timer.Stop();
            }
            catch { }
        }

        /// <summary>
        /// 异步属性赋值
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private static void asyncSetObjectValueTimer_tick(object sender, EventArgs e)
        {
            try
            {
                var timer = sender as System.Windows.Forms.Timer;
                var ctlData = timer.Tag as AsyncSetObjectValueArgData;
                timer.Stop();
                Entity.SetProperty(ctlData.Source, ctlData.PropertyName, ctlData.PropertyValue);
            }
            catch { }
        }

        /// <summary>
        /// 处理闪动
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private static void flashTimer_tick(object sender, EventArgs e)
        {
            try
            {
                var timer = sender as System.Windows.Forms.Timer;
                var param = timer.Tag as FlashArgData;
                // Once the elapsed time passes Seconds, the control is left visible and the timer
                // stops. Until then each tick flips Visible; for example, 3 seconds at 300 ms
                // gives about ten toggles.
                if ((DateTime.Now - param.StartTime).TotalSeconds > param.Seconds)
                {
                    param.Sender.Visible = true;
                    timer.Stop();
                    return;
                }
                param.Sender.Visible = !param.Sender.Visible;
            }
            catch { }
        }

        /// <summary>
        /// 控制区排序
        /// </summary>
        /// <param name="_parent"></param>
        /// <returns></returns>
        private static List<Control> SortControls(Control _parent)
        {
            // Sorting the keys orders the controls by position, and dicControls maps each key back
            // to its control.
            var dicControls = new Dictionary<long, Control>();
            var lstKey = new List<long>();
            foreach (Control ctl in _parent.Controls)
            {
                // The key is Y then X, each run through Tool.ConvertToCode with width 5, joined
                // and parsed as a number, so comparing keys compares Y first and X second. A
                // control at an already used location takes the next free key.
                var _key = long.Parse(Tool.ConvertToCode(ctl.Location.Y, 5) + Tool.ConvertToCode(ctl.Location.X, 5));
                while (dicControls.ContainsKey(_key))
                {
                    _key++;
                }
                dicControls.Add(_key, ctl);
                lstKey.Add(_key);
            }
            // Pairwise swap sort: after pass i, lstKey[i] holds the smallest remaining key, so the
            // list ends in ascending order.
            for (var i = 0; i < lstKey.Count; i++)
            {
                for (var j = i + 1; j < lstKey.Count; j++)
                {
                    if (lstKey[i] > lstKey[j])
                    {
                        var _temp = lstKey[i];
                        lstKey[i] = lstKey[j];
                        lstKey[j] = _temp;
                    }
                }
            }

            var lst = new List<Control>();
            foreach (var key in lstKey)
            {
                lst.Add(dicControls[key]);
            }

            return lst;
        }

        #region 控制布局调整顺序(按从上到下,从左到右排序)
        /// <summary>
        /// 控制布局调整顺序(按从上到下,从左到右排序)//主要方便键盘TAB键的跳转。有控件作为容器时进行排序容器内控件布局
        /// </summary>
        /// <param name="_workPanel"></param>
        public static void SetChildLayer(Control _workPanel)
        {
            //获取所有布局----------------
            var childlayer = SortControls(_workPanel);

            // Top-level controls get TabIndex 0, 10000, 20000 and so on in sorted order. This
            // leaves a gap of 9999 for the children of each container.
            for (var i = 0; i < childlayer.Count; i++)
            {
                var _control = childlayer[i];
                _control.TabIndex = 10000 * i;
                _control.TabStop = true;
            }

            //进行排序容器内控件布局
            for (var i = 0; i < _workPanel.Controls.Count; i++)
            {
                var _control = _workPanel.Controls[i];
                if (_control is Panel || _control is PanelEx)
                {
                    //获取容器内所有控件
                    var lstCtl2 = SortControls(_control);

                    //按控件排列顺序从前往后,从左往右开始排序
                    for (var j = 0; j < lstCtl2.Count; j++)
                    {
                        lstCtl2[j].TabIndex = _control.TabIndex + j + 1;
                    }
                }
                else
                {
                    _control.TabStop = true;
                }
            }
        }
        #endregion

        #region 获取控件弹出区位置
        /// <summary>
        /// 获取控件弹出区位置
        /// </summary>
        /// <param name="_ctl"></param>
        /// <param name="_popupForm"></param>
        /// <returns></returns>
        public static Point GetPopupFormPosition(Control _ctl, Form _popupForm)
        {
            var _left = _ctl.Left;
            var _top = _ctl.Top;
            var _width = _ctl.Width;
            var _height = _ctl.Height;
            var _popSize = _popupForm.Size;
            // The popup is first placed one pixel below the control, left edges aligned, and
            // converted to screen coordinates through the parent, so _ctl must have a parent.
            var _point = _ctl.Parent.PointToScreen(new Point(_left, _top + _height + 1));

            // Overflow is judged against the working area of the first entry in Screen.AllScreens.
            // On overflow the popup moves left by its extra width so the right edges line up. For
            // example, a 100-pixel control with a 300-pixel popup shifts it 200 pixels left,
            // clamped at 0.
            if (_point.X + _popSize.Width > Screen.AllScreens[0].WorkingArea.Width)
            {
                _point.X = _point.X - (_popSize.Width - _width);
                if (_point.X < 0)
                {
                    _point.X = 0;
                }
            }

            // Without room below, the popup flips above the control. Example: control top 500 and
            // height 20 give Y 521; a 300-pixel popup then moves to 521 - 320 = 201, with its
            // bottom at 501.
            if (_point.Y + _popSize.Height > Screen.AllScreens[0].WorkingArea.Height)
            {
                _point.Y = _point.Y - (_height + _popSize.Height);
                if (_point.Y < 0)
                {
                    _point.Y = 0;
                }
            }

            return _point;
        }

        /// <summary>
        /// 获取蒙板居中窗体位置
        /// </summary>
        /// <param name="_ctl"></param>
        /// <param name="_popupForm"></param>
        /// <param name="_horizontalAlign"></param>
        /// <param name="_verticalAlign"></param>
        /// <param name="_isIgnoerLocationOverflow"></param>
        /// <returns></returns>
        public static PopupFormPositionInfo GetPopupFormPositionInfo(Control _ctl, Form _popupForm, FormHorizontalAlign _horizontalAlign = FormHorizontalAlign.Right, FormVerticalAlign _verticalAlign = FormVerticalAlign.Top, bool _isIgnoerLocationOverflow = false)
        {
            // Unlike GetPopupFormPosition, the starting side comes from the arguments. Right
            // aligns the popup's right edge with the control's. Bottom places the popup above the
            // control with a one-pixel gap; any other vertical value places it below. The returned
            // alignments report the side actually used after overflow handling.
            var _result = new PopupFormPositionInfo()
            {
                HorizontalAlign = _horizontalAlign,
                VerticalAlign = _verticalAlign,
            };
            var _left = _ctl.Left;
            var _top = _ctl.Top;
            var _width = _ctl.Width;
            var _height = _ctl.Height;
            var _popSize = _popupForm.Size;
            if (_horizontalAlign == FormHorizontalAlign.Right)
            {
                _left = _left + _width - _popupForm.Width;
            }
            if (_verticalAlign == FormVerticalAlign.Bottom)
            {
                _top = _top - _popupForm.Height - 1;
            }
            else
            {
                _top = _top + _height + 1;
            }
            var _point = _ctl.Parent.PointToScreen(new Point(_left, _top));

            // _isIgnoerLocationOverflow disables only the horizontal adjustment; the vertical
            // check below always runs.
            if (!_isIgnoerLocationOverflow)
            {
                if (_point.X + _popSize.Width > Screen.AllScreens[0].WorkingArea.Width)
                {
                    _point.X = _point.X - (_popSize.Width - _width);
                    // A shifted X still above 0 keeps Right alignment; otherwise the popup is
                    // pinned to X 0 and reported as Left. The vertical case below works the same
                    // way with Bottom and Top.
                    if (_point.X > 0)
                    {
                        _result.HorizontalAlign = FormHorizontalAlign.Right;
                    }
                    else
                    {
                        _result.HorizontalAlign = FormHorizontalAlign.Left;
                        _point.X = 0;
                    }
                }
            }
            if (_point.Y + _popSize.Height > Screen.AllScreens[0].WorkingArea.Height)
            {
                _point.Y = _point.Y - (_height + _popSize.Height);
                if (_point.Y > 0)
                {
                    _result.VerticalAlign = FormVerticalAlign.Bottom;
                }
                else
                {
                    _result.VerticalAlign = FormVerticalAlign.Top;
                    _point.Y = 0;
                }
            }
            _result.Point = _point;
            return _result;
        }
        #endregion

        #region 获取控件绝对坐标
        /// <summary>
        /// 获取控件绝对坐标
        /// </summary>
        /// <param name="_ctl"></param>
        /// <returns></returns>
        public static Point GetScreenLoction(Control _ctl)
        {
            // Returns the screen point one pixel below the control's bottom-left corner, the same
            // anchor GetPopupFormPosition starts from.
            var _left = _ctl.Left;
            var _top = _ctl.Top;
            var _height = _ctl.Height;
            var _x = _ctl.Parent.PointToScreen(new Point(_left, _top + _height + 1));
            return _x;
        }
        #endregion

        public static void SetControlBackgrounImage(Control _ctl, Bitmap _img, bool _isDesignerMode = false)
        {
            // At design time the image is used as given. At run time it passes through
            // GraphicsTool.GetTransparentBackgroundImage. A control that is disabled, itself or
            // through any ancestor, also gets the disabled variant.
            if (!_isDesignerMode)
            {
                _img = GraphicsTool.GetTransparentBackgroundImage(_img);
                if (!GetControlEnabled(_ctl))
                {
                    _img = GraphicsTool.GetDisableImage(_img, true, 60);
                }
            }
            _ctl.BackgroundImage = _img;
        }

        public static Form GetTopForm(Control _control)
        {
            // The walk starts at the parent, so _control must have one. The result is null when
            // the topmost ancestor is not a Form.
            Control _upLevelCtl = _control.Parent;

            while (_upLevelCtl.Parent != null)
            {
                _upLevelCtl = _upLevelCtl.Parent;
            }

            var _frm = _upLevelCtl as Form;

            return _frm;
        }

        public static Control GetFocusedControl(Control _parent)
        {
            // Depth-first search over the control tree. It returns the first focused control found
            // at any depth, or null if there is none.
            Control focusedControl = null;

            // Iterate through all the controls of the new parent
            foreach (Control c in _parent.Controls)
            {
                // Check if the currently selected control has focus
                if (c.Focused)
                {
                    focusedControl = c;
                    break;
                }

                // Recursively check if children have focus
                Control recursiveControl = GetFocusedControl(c);

                // Check if recursive function has found a focused control
                if (recursiveControl != null)
                {
                    focusedControl = recursiveControl;
                    break;
                }
            }

            // Return focused control (if one was found)
            return focusedControl;
        }

        public static int GetControlAutoHeight(Control _control, int _minHeight)
        {
            Graphics _graphics = _control.CreateGraphics();
            var _text = _control.Text;
            var _font = _control.Font;
            var _width = _control.Width;
            // The text is measured wrapped to the control's width, and the larger of that height
            // and _minHeight is returned.
            var _controllerHeight = GraphicsTool.GetStringHeight(_graphics, _text, _font, _width);
            if(_controllerHeight> _minHeight)
            {
                return _controllerHeight;
            }
            return _minHeight;
        }

        /// <summary>
        /// 设置控件容器引用的控件值
        /// </summary>
        /// <param name="_container"></param>
        /// <param name="_isMask"></param>
        /// <param name="_maskDeep"></param>
        public static void SetControlMaskColor(Control _container, bool _isMask = true, int _maskDeep = 135)
        {
            // Only the alpha of each descendant's ForeColor changes and RGB is kept, so calling
            // again with _isMask false restores full opacity 255. The container's own ForeColor is
            // left alone.
            var _opactity = _isMask ? _maskDeep : 255;
            foreach (Control _ctl in _container.Controls)
            {
                _ctl.ForeColor = Color.FromArgb(_opactity, _ctl.ForeColor.R, _ctl.ForeColor.G, _ctl.ForeColor.B);
                SetControlMaskColor(_ctl, _isMask, _maskDeep);
            }
        }

        public static void SetControlMaskEnabled(Control _container, bool _value, Bitmap _backgroundImage, Control _tipControl)
        {
            // The masked background is rebuilt from _backgroundImage on each call. Recursive calls
            // pass null, so only the top container's background changes.
            if (_backgroundImage != null)
            {
                if (!_value)
                {
                    _container.BackgroundImage = GraphicsTool.GetMaskImage(_backgroundImage, new Padding(52), 135, 32);
                }
                else
                {
                    _container.BackgroundImage = _backgroundImage;
                }
            }
            
            // Panels keep their own Enabled value, and their children are set one by one in the
            // recursion. The tip control is enabled or disabled like the rest, but its subtree is
            // not walked.
            foreach (Control _ctl in _container.Controls)
            {
                if (!(_ctl is Panel))
                {
                    _ctl.Enabled = _value;
                }
                if (_ctl != _tipControl)
                {
                    SetControlMaskEnabled(_ctl, _value, null, null);
                }
            }

            // The tip is shown while the content is disabled and hidden when it is enabled.
            // Recursive calls pass null, so only the top call touches it.
            if (_tipControl != null)
            {
                _tipControl.Visible = !_value;
            }
        }

        /// <summary>
        /// 获取布局的Enabled属性
        /// </summary>
        /// <param name="_control"></param>
        /// <returns></returns>
        public static bool GetControlEnabled(Control _control)
        {
            // A control counts as enabled only if it and every ancestor up to the root have
            // Enabled true. GetControlVisible below applies the same walk to Visible.
            var _upControl = _control;
            while (_upControl != null)
            {
                if (_upControl.Enabled == false)
                {
                    return false;
                }
                _upControl = _upControl.Parent;
            }
            return true;
        }

        /// <summary>
        /// 获取布局的Visible属性
        /// </summary>
        /// <param name="_control"></param>
        /// <returns></returns>
        public static bool GetControlVisible(Control _control)
        {
            var _upControl = _control;
            while (_upControl != null)
            {
                if (_upControl.Visible == false)
                {
                    return false;
                }
                _upControl = _upControl.Parent;
            }
            return true;
        }

        #region 获取控件绑定的事件句柄
        /// <summary>
        /// 获取窗口事件代理数组
        /// </summary>
        /// <param name="_object"></param>
        /// <param name="_eventName"></param>
        /// <param name="_eventType"></param>
        /// <returns></returns>
        public static Delegate[] GetObjectEventList(object _object, string _eventName, Type _eventType)
        {
            // Reads the non-public Events property, the EventHandlerList where Component-based
            // types keep handlers keyed by static fields on the declaring type. Returns null when
            // there is no such property, no matching key field, or no subscriber.
            PropertyInfo _propertyInfo = _object.GetType().GetProperty("Events", BindingFlags.NonPublic | BindingFlags.Instance);

            if (_propertyInfo != null)
            {
                object _objectValue = _propertyInfo.GetValue(_object, null);
                if (_objectValue != null && _objectValue is EventHandlerList)
                {
                    EventHandlerList _events = (EventHandlerList)_objectValue;
                    // Mono names the same keys the other way round ("ClickEvent" for "EventClick").
                    FieldInfo _field = _eventType.GetField(_eventName, BindingFlags.Static | BindingFlags.IgnoreCase | BindingFlags.Public | BindingFlags.NonPublic)
                        ?? _eventType.GetField(_eventName.Replace("Event", "") + "Event", BindingFlags.Static | BindingFlags.IgnoreCase | BindingFlags.Public | BindingFlags.NonPublic);
                    if (_field == null)
                    {
                        return null; //要注册的事件不存在！
                    }
                    // The key object is the static field's value. Handlers registered under it
                    // come back as one multicast delegate, which is split into its targets.
                    Delegate _delegate = _events[_field.GetValue(_object)];
                    if (_delegate == null)
                    {
                        return null; //对应的事件没有订阅者
                    }

                    return _delegate.GetInvocationList();
                }
            }

            return null;
        }

        /// <summary>
        /// 调用事件
        /// </summary>
        /// <param name="_object"></param>
        /// <param name="_e"></param>
        /// <param name="_eventName"></param>
        /// <param name="_eventType"></param>
        public static void CallEvent(object _object, EventArgs _e, string _eventName = "EventClick", Type _eventType = null)
        {
            // The default name "EventClick" on typeof(Control) looks up the key field for Click.
            // Handlers are invoked in list order with _object as sender. DynamicInvoke wraps a
            // handler's exception in TargetInvocationException, and the handlers after it are not
            // called.
            Delegate[] _handers = GetObjectEventList(_object, _eventName, _eventType == null ? typeof(Control) : _eventType);
            if (_handers == null)
            {
                return;
            }
            foreach (Delegate _handler in _handers)
            {
                //通过动态调用实现对事件的回调
                _handler.DynamicInvoke(_object, _e);
            }
        }
        #endregion

        public static DialogResult ShowMaskDialog(Control _referMaskForm, Form _form, PanelDockStyle _dockStyle = PanelDockStyle.Center, int _ox = 0, int _oy = 0, int _ow = 0, int _oh = 0)
        {
            // Defaults are a black mask at opacity 0.6 and a white work area.
            Color _maskColor = Color.FromArgb(0, 0, 0);
            _form.FormBorderStyle = FormBorderStyle.None;
            return ShowMaskDialog(_referMaskForm, _form, _maskColor, 0.6, Color.White, _dockStyle, _ox, _oy, _ow, _oh);
        }

        public static DialogResult ShowMaskDialog(Control _referMaskForm, Form _form, Color _maskColor, double _opacity, PanelDockStyle _dockStyle = PanelDockStyle.Center, int _ox = 0, int _oy = 0, int _ow = 0, int _oh = 0)
        {
            Color _cordekeyColor = _maskColor;
            _form.FormBorderStyle = FormBorderStyle.None;

            return ShowMaskDialog(_referMaskForm, _form, _cordekeyColor, _opacity, Color.White, _dockStyle, _ox, _oy, _ow, _oh);
        }

        public static DialogResult ShowMaskDialog(Control _referMaskForm, Form _form, Color _maskColor, double _opacity, Color _backColor, PanelDockStyle _dockStyle = PanelDockStyle.Center, int _ox = 0, int _oy = 0, int _ow = 0, int _oh = 0)
        {
            // StartTime records when the dialog opened. The mask is shown non-modally first, and
            // Application.DoEvents processes pending messages. Only then does ShowDialog block
            // until _form closes, and the mask is closed afterwards.
            StartTime = DateTime.Now;

            var _maskForm = new MaskForm(_referMaskForm, _form, _maskColor, _opacity);
            ShowMaskDialog_SetForm(_maskForm, _form, _backColor, _dockStyle, _ox, _oy, _ow, _oh);

            _maskForm.TopLevel = true;
            _maskForm.Show();
            _maskForm.BringToFront();
            Application.DoEvents();

            DialogResult _r = _form.ShowDialog();
            _maskForm.Close();
            return _r;
        }

        private static void ShowMaskDialog_SetForm(Form _maskForm, Form _form, Color _backColor, PanelDockStyle _dockStyle = PanelDockStyle.Center, int _ox = 0, int _oy = 0, int _ow = 0, int _oh = 0)
        {
            _form.StartPosition = FormStartPosition.Manual;
            _form.ShowInTaskbar = false;

            // Making BackColor equal to TransparencyKey renders the form's own background
            // transparent.
            _form.TransparencyKey = Color.FromArgb(98, 97, 95);
            _form.BackColor = _form.TransparencyKey;
            // A FlatMaskBase also receives the work-area color and a reference to the mask form.
            if (_form is FlatMaskBase)
            {
                (_form as FlatMaskBase).WorkAreaColor = _backColor;
                (_form as FlatMaskBase).MaskForm = _maskForm;
            }

            // _ow and _oh enlarge the dialog before it is positioned.
            _form.Width = _form.Width + _ow;
            _form.Height = _form.Height + _oh;
            _form.Padding = new Padding(0);

            #region 对话框坐标
            var _x = 0;
            var _y = 0;
            switch (_dockStyle)
            {
                // Left places the dialog at the mask's top-left corner, shifted by _ox and _oy.
                case PanelDockStyle.Left:
                    _x = _ox;
                    _y = _oy + 1;
                    _form.Location = new Point(_maskForm.Left + _ox, _maskForm.Top + _oy);
                    break;
                case PanelDockStyle.Center:
                    // Center puts the dialog in the middle of the mask plus the offsets, clamped
                    // so it never starts left of or above screen coordinate 0. Example: a mask at
                    // 0,0 sized 1000x800 with a 400x300 dialog gives 300, 250.
                    _x = _maskForm.Left + (_maskForm.Width - _form.Width) / 2 + _ox;
                    _y = _maskForm.Top + (_maskForm.Height - _form.Height) / 2 + _oy;
                    if (_x < 0)
                    {
                        _x = 0;
                    }
                    if (_y < 0)
                    {
                        _y = 0;
                    }
                    _form.Location = new Point(_x, _y);
                    break;
                case PanelDockStyle.Right:
                    // Right uses the same location as Left, but stretches the dialog to one pixel
                    // less than the mask's height.
                    _x = _maskForm.Width - _form.Width + _ox;
                    _y = _oy + 1;
                    _form.Location = new Point(_maskForm.Left + _ox, _maskForm.Top + _oy);
                    _form.Height = _maskForm.Height - 1;
                    break;
            }
            #endregion
        }

        public static void SetProcessWindowVisible(string _processName, bool _isVisible)
        {
            // The name goes to WinApi.FindWindow as its second argument. On a non-zero handle,
            // ShowWindow receives 1 to show or 0 to hide.
            var _winHandler = WinApi.FindWindow(null, _processName);
            if (_winHandler != IntPtr.Zero)
            {
                WinApi.ShowWindow(_winHandler, (uint)(_isVisible ? 1 : 0));
            }
        }

        /// <summary>
        /// Returns the row or item at _rowIndex, or null when the index is past the end. DataTable
        /// and DataView yield a DataRow, as does a typed DataTable or a BindingSource over a
        /// DataTable; other sources must be an IList or a BindingSource over an IList.
        /// </summary>
        public static object GetDataSourceItem(object _dataSource, int _rowIndex)
        {
            // The switch compares the lowercase type name, so only exact DataTable and DataView
            // instances hit the first two cases. Derived tables and BindingSource fall through to
            // default.
            var sourceType = _dataSource.GetType().Name.ToLower();
            object item = null;
            switch (sourceType)
            {
                case "datatable":
                    var dt = _dataSource as DataTable;
                    if (dt.Rows.Count > _rowIndex)
                    {
                        item = dt.Rows[_rowIndex];
                    }
                    break;
                case "dataview":
                    var dv = _dataSource as DataView;
                    if (dv.Count > _rowIndex)
                    {
                        // For a DataView, the index counts the view's sorted and filtered rows,
                        // and the underlying DataRow is returned.
                        item = dv[_rowIndex].Row;
                    }
                    break;
                default:
                    System.Collections.IList lst;
                    // A BindingSource is unwrapped one level to find a DataTable inside it.
                    var src = _dataSource is BindingSource ? (_dataSource as BindingSource).DataSource : _dataSource;
                    if (src is DataTable)
                    {
                        var tbl = src as DataTable;
                        if (tbl.Rows.Count > _rowIndex)
                        {
                            item = tbl.Rows[_rowIndex];
                        }
                        break;
                    }
                    if (_dataSource is BindingSource)
                    {
                        lst = (_dataSource as BindingSource).DataSource as System.Collections.IList;
                    }
                    else
                    {
                        lst = _dataSource as System.Collections.IList;
                    }
                    if (lst.Count > _rowIndex)
                    {
                        item = lst[_rowIndex];
                    }
                    break;
            }
            return item;
        }
    }

    /// <summary>
    /// Carries a deferred call from AsyncCall or AsyncNotRepeatCall to its tick handler. Refer and
    /// Pointer are set only by AsyncNotRepeatCall, and the call is skipped while Pointer differs
    /// from the counter stored for Refer.
    /// </summary>
    public class AsyncCallArgData
    {
        public object Refer;
        public object Source { get; set; }
        public object[] Parameters;
        public string Action { get; set; }
        public string Index { get; set; }
        public int Pointer { get; set; }
    }

    public class AsyncSetFocusArgData
    {
        public Control Sender { get; set; }
        public bool IsSelectText { get; set; }
    }
    
    public class AsyncSetObjectValueArgData
    {
        public object Source { get; set; }
        public string PropertyName { get; set; }
        public object PropertyValue { get; set; }
    }

    /// <summary>
    /// Seconds is the flashing duration, compared on every tick against the time elapsed since
    /// StartTime.
    /// </summary>
    public class FlashArgData
    {
        public Control Sender { get; set; }
        public DateTime StartTime { get; set; }
        public int Seconds { get; set; }
    }

    /// <summary>
    /// Result of GetPopupFormPositionInfo: the screen point plus the alignments actually applied
    /// after overflow handling.
    /// </summary>
    public class PopupFormPositionInfo
    {
        public Point Point { get; set; }
        public FormHorizontalAlign HorizontalAlign { get; set; }
        public FormVerticalAlign VerticalAlign { get; set; }
    }
}
