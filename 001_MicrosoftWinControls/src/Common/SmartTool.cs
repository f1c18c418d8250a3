/*
 * Offers static layout helpers for WinForms controls. ClipPanelBorder pushes a control's one-pixel
 * edge outside its parent. GetAutoStretchSize searches a band of container sizes for a child size
 * that divides the container exactly, and falls back to the nearest remainder. GetAutoAssignPixel
 * nudges a default size by a fraction of a size change. The methods share no state and can be
 * called in any order.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Microsoft.WinControls.Common;
using Microsoft.WinControls.ListView;



namespace Microsoft.WinControls.Common
{
    /// <summary>
    /// 实用工具包
    /// </summary>
    public class SmartTool
    {
        /// <summary>
        /// 隐藏自带边框
        /// </summary>
        public static void ClipPanelBorder(Control _panel)
        {
            // Growing by 2 and moving to (-1,-1) puts one pixel of each edge outside the parent's
            // client area, where it is clipped; a 200x100 control becomes 202x102 at (-1,-1).
            _panel.Width += 2;
            _panel.Height += 2;
            _panel.Location = new Point(-1, -1);
            // Anchoring to all four sides keeps the one-pixel overhang on every edge as the parent
            // resizes.
            _panel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        }





        /// <summary>
        /// 获取最自动计算的拉升Size
        /// </summary>
        /// <param name="_ccPixel">容器当前Size</param>
        /// <param name="_ccOffset">容器偏移量，是设计时控制的预留边界</param>
        /// <param name="_imPixel">子元素所需要的Size</param>
        /// <param name="_imMinPixel">子元素最小Size</param>
        /// <param name="_imMaxPixel">子元素最大Size</param>
        /// <param name="_mode">拉升模式</param>
        /// <returns>拉升Size，最接近_ccPixel并且能整除_imPixel的值</returns>
        public static int GetAutoStretchSize(int _ccPixel, int _ccOffset, int _imPixel, int _imMinPixel, int _imMaxPixel, SizeZoomMode _mode = SizeZoomMode.Auto)
        {
            //容器Size - 偏移量
            if (_ccOffset < 5) _ccOffset = 5;
            // Container sizes from _ccPixel - _ccOffset up to _ccPixel are tried in ascending
            // order, and the first exact divisor wins, so a smaller container size beats a closer
            // candidate at a larger one. Because the offset is raised to at least 5, at least six
            // container sizes are tried.
            int iLeft = _ccPixel - _ccOffset; //做为拉升的左边界
            int iRight = _ccPixel;            //做为拉升的右边界
            int[] snap = null;                //能细微变化的高度
            int iCt = 0;                      //能细微变化的次数

            // Each mode sets the order in which small changes to _imPixel are tried, and iCt,
            // which bounds the larger searches in the second and third passes.
            switch (_mode)
            {
                case SizeZoomMode.Auto:
                    snap = new int[] { 0, 1, 2, 3, -1, -2, -3, 4, 5, 6, 7, 8, 9, 10, -4, -5, -6, -7, 7, -8, -9, -10, 11, 12, 13, 14, 15, -11, -12, -13, -14, -15 };
                    iCt = 15;
                    break;
                case SizeZoomMode.Enlarge:
                    snap = new int[] { 0, 1, 2, 3, 4, 5, 6, -1, -2, -3, -4, -5, -6, 7, 8, 9, 10, 11, 12, 13, 14, 15, 16, 17, 18, 19, 20 };
                    iCt = 20;
                    break;
                case SizeZoomMode.Reduce:
                    snap = new int[] { 0, -1, -2, -3, -4, -5, -6, -7, -8, -9, -10, -11, -12, -13, -14, -15, -16, -17, -18, -19, -20 };
                    iCt = 20;
                    break;
            }

            int iSnapCursorTemp = 99999;        //新拉升变化量与原像素间的差
            int iSnapCursorTempHeight = 0;      //差最小时的拉升变化量，即是要反回的结果
            // Worked example: _ccPixel 100, _ccOffset 5, _imPixel 24, limits 20..40, Auto. At i =
            // 95 no tried size in 20..39 divides evenly (19 would, but lies below the minimum). At
            // i = 96 the first snap, 24, gives remainder 0, so 24 is returned.
            for (int i = iLeft; i <= iRight; i++)
            {
                //方法1 : 细微变化
                for (int j = 0; j < snap.Length; j++)
                {
                    // Sizes outside _imMinPixel.._imMaxPixel are skipped.
                    int iSnapCursor = _imPixel + snap[j];
                    if (iSnapCursor < _imMinPixel || iSnapCursor > _imMaxPixel) continue;
                    int iY = i % iSnapCursor;
                    if (iY == 0)
                    {
                        //逐个尝试，找到能整除的，终止循环
                        return iSnapCursor;
                    }
                    // Strict less-than keeps the earliest candidate on ties, so the fallback
                    // favours earlier container sizes and earlier snap entries.
                    if (iY < iSnapCursorTemp)
                    {
                        iSnapCursorTemp = iY;
                        iSnapCursorTempHeight = iSnapCursor;
                    }
                }
            }

            //方法2 : 大变化
            {
                // The second pass tries every size from _imPixel + iCt up to _imMaxPixel - 1,
                // container size first as before; the best remainder so far carries over from the
                // first pass.
                int iH = _imPixel + iCt;
                int iR = _imMaxPixel;
                for (int i = iLeft; i <= iRight; i++)
                {
                    for (int iSnapCursor = iH; iSnapCursor < iR; iSnapCursor++)
                    {
                        int iY = i % iSnapCursor;
                        if (iY == 0)
                        {
                            //从小到大一个个尝试，遇到第一个为期许的
                            return iSnapCursor;
                        }
                        if (iY < iSnapCursorTemp)
                        {
                            iSnapCursorTemp = iY;
                            iSnapCursorTempHeight = iSnapCursor;
                        }
                    }
                }
            }

            {
                //方法3 : 变小
                int iL = _imMinPixel;
                // The third pass tries sizes from _imMinPixel up to _imPixel - iCt - 1, smallest
                // first, still competing against the remainder carried from earlier passes.
                int iH = _imPixel - iCt;
                for (int i = iLeft; i <= iRight; i++)
                {
                    for (int iSnapCursor = iL; iSnapCursor < iH; iSnapCursor++)
                    {
                        int iY = i % iSnapCursor;
                        if (iY == 0)
                        {
                            //从小到大一个个尝试，遇到第一个为期许的
                            return iSnapCursor;
                        }
                        if (iY < iSnapCursorTemp)
                        {
                            iSnapCursorTemp = iY;
                            iSnapCursorTempHeight = iSnapCursor;
                        }
                    }
                }
            }

            // When no exact divisor is found, this returns the candidate with the smallest
            // remainder seen across all passes, or 0 if no candidate fell inside the limits.
            return iSnapCursorTempHeight;
        }


        /// <summary>
        /// Moves _defaultValue by a fifth of the change from _oldPixel to _newPixel, rounded, and
        /// by at least one pixel in the change's direction. With default 20: 100→130 gives 26;
        /// 100→102 gives 0.4, rounded to 0 and forced to 1, so 21; 100→98 gives 19. An unchanged
        /// size returns the default, and the result never goes below 3.
        /// </summary>
        public static int GetAutoAssignPixel(int _newPixel, int _oldPixel, int _defaultValue)
        {
            int iChange = _newPixel - _oldPixel;
            if (iChange == 0) return _defaultValue;
            int iNew = Convert.ToInt32(iChange * 0.2);
            if (iNew == 0 && iChange > 0)
            {
                iNew = 1;
            }
            else if (iNew == 0 && iChange < 0)
            {
                iNew = -1;
            }
            int iPixel = _defaultValue + iNew;
            if (iPixel < 3) iPixel = 3;
            return iPixel;
        }
    }
}
