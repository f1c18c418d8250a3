/*
 * Switches the current Windows input language to an entry from the installed list after a timer
 * delay. Every switch call rebuilds the list, keeping only zh-CN cultures when asked, updates a
 * stored index and starts the timer. The tick stops the timer and applies the language at that
 * index if the index is still in range. The index persists between calls, so it always refers to a
 * position in whatever list the latest call built.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace Microsoft.WinControls.Default.Ime
{
    public partial class ImeManager : Component
    {
        /// <summary>
        /// Matches the Windows Forms Timer's default Interval of 100 ms; the timer's interval
        /// changes only through DelayTime.
        /// </summary>
        private int m_delayTime = 100;

        public ImeManager()
        {
            InitializeComponent();
        }


        public ImeManager(IContainer container)
        {
            container.Add(this);

            InitializeComponent();
        }

        #region Field
        #region m_currentImeIndex
        private int m_currentImeIndex; 
        #endregion
    
        #region m_imeList
        /// <summary>
        /// Stays null until the first switch call, which is always made before the timer starts.
        /// </summary>
        private List<InputLanguage> m_imeList; 
        #endregion
        #endregion


        #region DelayTime
        /// <summary>
        /// 等待切换输入法的时间
        /// </summary>
        public int DelayTime
        {
            get { return m_delayTime; }
            set
            {
                m_delayTime = value;
                timer1.Interval = value;
            }
        }
        #endregion 

        private void timer1_Tick(object sender, EventArgs e)
        {
            // Stopping at once makes each start a one-shot delay.
            timer1.Stop();
            // Protects against an empty list, where the index is 0 but there is no entry.
            if (m_currentImeIndex < m_imeList.Count)
            {
                InputLanguage.CurrentInputLanguage = m_imeList[m_currentImeIndex];
            }
        }

        /// <summary>
        /// 切换到最后一种输入法
        /// </summary>
        public void SwitchToEnd(bool _isChinese = true)
        {
            SetImeList(_isChinese);

            // Example: an empty list gives -1, which is clamped to 0; the tick then finds the
            // index out of range and does nothing.
            m_currentImeIndex = m_imeList.Count - 1;
            if (m_currentImeIndex < 0)
            {
                m_currentImeIndex = 0;
            }
            timer1.Start();
        }

        /// <summary>
        /// 输入法切换
        /// </summary>
        /// <param name="_isChinese">切换中文</param>
        public void SwitchToNext(bool _isChinese = true)
        {
            SetImeList(_isChinese);

            List<InputLanguage> _imeList = m_imeList;

            if (_imeList.Count == 0)
            {
                MessageBox.Show("还没有安装输入法！");
                return;
            }

            // Wraps around. Example: with 3 entries, index 2 goes back to 0. Because the index
            // starts at 0, the first call selects index 1 when there is more than one entry.
            if (m_currentImeIndex >= _imeList.Count - 1)
            {
                m_currentImeIndex = 0;
            }
            else
            {
                m_currentImeIndex++;
            }

            timer1.Start();
        }

        private void SetImeList(bool _isChinese)
        {
            InputLanguageCollection _inputCollection = InputLanguage.InstalledInputLanguages;
            var _imeList = new List<InputLanguage>();
            foreach (InputLanguage _input in _inputCollection)
            {
                if (_isChinese)
                {
                    // Only an exact culture name of zh-CN is kept.
                    if (_input.Culture.Name == "zh-CN")
                    {
                        _imeList.Add(_input);
                    }
                }
                else
                {
                    _imeList.Add(_input);
                }
            }
            m_imeList = _imeList;
        }
    }
}
