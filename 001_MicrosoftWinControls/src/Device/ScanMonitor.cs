/*
 * Watches a form's keystrokes to separate fast bursts that end in Return, such as scanner input,
 * from ordinary typing, and raises AfterScan with the burst's text. KeyPress collects printable
 * characters, and KeyDown counts keys and resets the text after a gap of over 100 ms. The first
 * KeyDown and the Return KeyUp each pass a deferred call to UIAssistor.AsyncCall together with the
 * current key count. CheckInput and DelayProcess then act only if no key arrived since, and
 * ClearMonitor resets the shared state.
 */
using System;
using System.Windows.Forms;
using Microsoft.WinControls.Common;

namespace Microsoft.WinControls.Device
{
    public class ScanMonitor
    {
        private Form m_host;
        public ScanMonitorHandler AfterScan = null;

        /// <summary>
        /// Shortest text, in characters, that counts as a scan; the default 2 drops single
        /// characters.
        /// </summary>
        private int m_minLength = 2;
        private string m_text = "";
        private DateTime m_lastTime = DateTime.Now;
        /// <summary>
        /// Number of KeyDowns since the last clear; deferred calls compare it with the count they
        /// captured to detect later keys.
        /// </summary>
        private int m_pointer = 0;
        private bool m_isScaning = false;

        public ScanMonitor(Form _host)
        {
            m_host = _host;
            // KeyPreview lets the form see keys before the focused control does, so scans are
            // caught wherever focus is.
            _host.KeyPreview = true;
            _host.KeyDown += new KeyEventHandler(host_keyDown);
            _host.KeyUp += new KeyEventHandler(host_keyUp);
            _host.KeyPress += new KeyPressEventHandler(host_keyPress);
        }

        public int MinLength
        {
            get { return m_minLength; }
            set { m_minLength = value; }
        }

        public bool IsScaning
        { 
            get { return m_isScaning; }
            set { m_isScaning = value; }
        }
        
        private void host_keyDown(object sender, KeyEventArgs e)
        {
            m_pointer++;

            // The first key of a sequence schedules CheckInput so that a lone keystroke is
            // discarded.
            if (m_pointer == 1)
            {
                m_isScaning = true;
                UIAssistor.AsyncCall(this, "CheckInput", new object[] { e, m_pointer }, 100);
            }
            else if ((DateTime.Now - m_lastTime).TotalMilliseconds > 100)
            {
                // A gap over 100 ms since the last key drops the collected text; for example, keys
                // at 0 ms and 250 ms leave only characters typed after the second.
                m_text = "";
                IsScaning = false;
            }
            if (e.KeyCode != Keys.Return)
            {
                m_lastTime = DateTime.Now;
                // Return is excluded so it does not refresh the last key time; the text itself is
                // collected from KeyPress, which also leaves Return out.
            }
        }

        private void host_keyPress(object sender, KeyPressEventArgs e)
        {
            // Control characters, including the Return carriage return, are never added to the
            // text.
            if (!char.IsControl(e.KeyChar))
            {
                m_text += e.KeyChar.ToString();
            }
        }

        private void host_keyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                UIAssistor.AsyncCall(this, "DelayProcess", new object[] { e, m_pointer, DateTime.Now }, 100);
            }
        }

        public void ClearMonitor()
        {
            m_isScaning = false;
            m_pointer = 0;
            m_text = "";
        }

        private void CheckInput(KeyEventArgs e, int _idx)
        {
            // Clears only when no other key followed the first one and that key was not Return.
            if (m_pointer == _idx && e.KeyCode != Keys.Return)
            {
                ClearMonitor();
            }
        }

        private void DelayProcess(KeyEventArgs e, int _idx, DateTime _pressTime)
        {
            // A later keystroke makes this call stale, and the newer Return handles the input.
            if (m_pointer != _idx) return;

            double t = (_pressTime - m_lastTime).TotalMilliseconds;

            // The time runs from the last non-Return KeyDown to the Return KeyUp; for example,
            // 1000 ms to 1040 ms gives 40, so text of MinLength or more is reported.
            if (t < 100 && m_text.Length >= m_minLength)
            {
                if (AfterScan != null)
                    AfterScan(this, m_text);
            }
            // Cleared whether or not AfterScan ran, so each sequence is reported at most once.
            ClearMonitor();
        }        
    }
}
