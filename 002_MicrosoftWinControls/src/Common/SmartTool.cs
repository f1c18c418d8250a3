/*
 * Size helpers for the control library. One makes a panel hide its own border by overhanging its
 * parent. Two compute pixel sizes: an item size that tiles a container as evenly as possible, and
 * a damped size change that follows a resize. All methods are static and keep no state between
 * calls.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Microsoft.WinControls.Default.ListView;

namespace Microsoft.WinControls.Common
{
    internal class SmartTool
    {
        public static void ClipPanelBorder(Control _panel)
        {
            #region 去除框架边框
            // Growing by 2 and moving to (-1,-1) pushes the outer one-pixel ring outside the
            // parent's client area. The four-side anchor keeps that overhang while the parent
            // resizes.
            _panel.Width = _panel.Width + 2;
            _panel.Height = _panel.Height + 2;
            _panel.Location = new Point(-1, -1);
            _panel.Anchor = (((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right);
            #endregion 
        }

        /// <summary>
        /// 获取自动伸缩列表控件列宽大小
        /// </summary>
        /// <param name="_ccPixel">控件像素大小</param>
        /// <param name="_ccOffset">偏移像素大小</param>
        /// <param name="_imPixel">图片项像素值</param>
        /// <param name="_imMinPixel">最小项像素值</param>
        /// <param name="_imMaxPixel">最大项像素值</param>
        /// <param name="_mode"></param>
        /// <returns></returns>
        public static int GetAutoStretchSize(int _ccPixel, int _ccOffset, int _imPixel, int _imMinPixel, int _imMaxPixel, SizeZoomMode _mode = SizeZoomMode.Auto)
        {
            // The search tries every container size from _ccPixel - _ccOffset up to _ccPixel, and
            // the offset is raised to at least 5, so at least six sizes are tried.
            if (_ccOffset < 5)
            {
                _ccOffset = 5;
            }

            int _beginPixel = _ccPixel - _ccOffset;
            int _endPixel = _ccPixel;
            int[] _matrics = null;
            int _maxStepIndex = 0;

            // Each table holds offsets added to _imPixel, in the order they are tried.
            // _maxStepIndex marks where the later widening passes start on each side of _imPixel.
            switch (_mode)
            {
                case SizeZoomMode.Auto:
                    _matrics = new int[] { 0, 1, 2, 3, -1, -2, -3, 4, 5, 6, 7, 8, 9, 10, -4, -5, -6, -7, 7, -8, -9, -10, 11, 12, 13, 14, 15, -11, -12, -13, -14, -15 };
                    _maxStepIndex = 15;
                    break;
                case SizeZoomMode.Enlarge:
                    _matrics = new int[] { 0, 1, 2, 3, 4, 5, 6, -1, -2, -3, -4, -5, -6, 7, 8, 9, 10, 11, 12, 13, 14, 15, 16, 17, 18, 19, 20 };
                    _maxStepIndex = 20;
                    break;
                case SizeZoomMode.Reduce:
                    _matrics = new int[] { 0, -1, -2, -3, -4, -5, -6, -7, -8, -9, -10, -11, -12, -13, -14, -15, -16, -17, -18, -19, -20 };
                    _maxStepIndex = 20;
                    break;
            }

            var _mPix = 99999;
            var _result = 0;

            #region 指定偏移数据范围
            // First pass, taking container sizes from the smallest: each in-range candidate is
            // tried in table order, and the first one that divides the size exactly is returned at
            // once. Example: _ccPixel 400 gives sizes 395 to 400. With _imPixel 80 in Auto mode,
            // 80 through 83 leave remainders 75, 71, 67 and 63 on 395, then 79 divides 395 and is
            // returned. Failing that, the candidate with the smallest remainder so far is kept.
            for (var i = _beginPixel; i <= _endPixel; i++)
            {
                for (var k = 0; k < _matrics.Length; k++)
                {
                    var _pix = _imPixel + _matrics[k];
                    if (_pix < _imMinPixel || _pix > _imMaxPixel)
                    {
                        continue;
                    }
                    var _mod = i % _pix;
                    if (_mod == 0)
                    {
                        return _pix;
                    }
                    else
                    {
                        if (_mod < _mPix)
                        {
                            _mPix = _mod;
                            _result = _pix;
                        }
                    }
                }
            }
            #endregion

            #region 动态扩大数据范围
            // The second pass tries every size from _imPixel + _maxStepIndex up to _imMaxPixel -
            // 1. The third tries _imMinPixel up to _imPixel - _maxStepIndex - 1. Both keep the
            // same best-remainder record as the first pass.
            var i3 = _imPixel + _maxStepIndex;
            var i4 = _imMaxPixel;
            for (var i = _beginPixel; i <= _endPixel; i++)
            {
                for (var k = i3; k < i4; k++)
                {
                    var _mod = i % k;
                    if (_mod == 0)
                    {
                        return k;
                    }
                    else
                    {
                        if (_mod < _mPix)
                        {
                            _mPix = _mod;
                            _result = k;
                        }
                    }
                }
            }
            #endregion

            #region 动态缩小数据范围
            var i5 = _imMinPixel;
            var i6 = _imPixel - _maxStepIndex;
            for (var i = _beginPixel; i <= _endPixel; i++)
            {
                for (var k = i5; k < i6; k++)
                {
                    var _mod = i % k;
                    if (_mod == 0)
                    {
                        return k;
                    }
                    else
                    {
                        if (_mod < _mPix)
                        {
                            _mPix = _mod;
                            _result = k;
                        }
                    }
                }
            }
            #endregion

            // With no exact divisor anywhere, the size with the smallest remainder seen wins. It
            // stays 0 if no candidate was ever tried.
            return _result;
        }

        /// <summary>
        /// Adds a fifth of the size change to _defaultValue, rounded by Convert.ToInt32. The step
        /// is at least one pixel for any nonzero change, and the result is never below 3. Example:
        /// new 120, old 100, default 10 gives change 20, step 4, result 14. A change of 2 gives
        /// 0.4, which rounds to 0, is forced to 1, and yields 11. A zero change returns the default
        /// unchanged.
        /// </summary>
        public static int GetAutoAssignPixel(int _newPixel, int _oldPixel, int _defaultValue)
        {
            var aRatio = _newPixel - _oldPixel;
            if (aRatio == 0)
            {
                return _defaultValue;
            }
            var vPixel = Convert.ToInt32(aRatio * 0.2);
            if (vPixel == 0 && aRatio > 0)
            {
                vPixel = 1;
            }
            else if (vPixel == 0 && aRatio < 0)
            {
                vPixel = -1;
            }
            var mPixel = _defaultValue + vPixel;
            if (mPixel < 3)
            {
                mPixel = 3;
            }
            return mPixel;
        }
    }
}
