/*
 * Tells barcode-scanner input apart from typing on a host form by timing its keys. The constructor
 * turns on KeyPreview and hooks KeyDown, KeyPress and KeyUp, so keys reach the monitor before the
 * focused control. KeyDown counts keys in m_pointer and stamps m_lastTime, and KeyPress collects
 * printable characters into m_text. A Return on KeyUp schedules DelayProcess, which raises
 * AfterScan when the keys came in quick succession. CheckInput and DelayProcess are called by name
 * through UIAssistor.AsyncCall with the pointer value of their moment, so a later key makes them
 * stand down.
 */
using System;
using System.Windows.Forms;
using Microsoft.WinControls.Common;

namespace Microsoft.WinControls.Default.Device
{
    /// <summary>
    /// 扫描监视器
    /// 扫描时一定快于键盘，模拟一次扫描事件
    /// 转换成普通的输入文本框的操作
    /// </summary>
    public class ScanMonitor
    {
        private Form m_host;//所在的窗体   

        /// <summary>
        /// Counts keys since the last ClearMonitor; the value handed to the delayed checks lets
        /// them see whether another key arrived meanwhile.
        /// </summary>
        private int m_pointer;

        /// <summary>
        /// 扫描状态
        /// </summary>
        private bool m_isScaning;
                            
        /// <summary>
        /// 扫描完成事件
        /// </summary>
        public ScanMonitorHandler AfterScan;

        /// <summary>
        /// 扫描的最小长度
        /// </summary>
        private int m_minLength=2;

        /// <summary>
        /// 最近一次检测到的值
        /// </summary>
        private string m_text="";

        /// <summary>
        /// 最近一次按键的时间
        /// </summary>
        private DateTime m_lastTime=DateTime.Now;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="_host"></param>
        public ScanMonitor(Form _host)
        {
            this.m_host=_host;
            // Without KeyPreview the form's key events would not fire while a child control has
            // focus.
            _host.KeyPreview=true;

            //事件侦听
            _host.KeyDown+=new KeyEventHandler(host_keyDown);
            _host.KeyUp+=new KeyEventHandler(host_keyUp);
            _host.KeyPress+=new KeyPressEventHandler(host_keyPress);
        }

        public int MinLength
        {
            get{return this.m_minLength;}
            set{
                this.m_minLength=value;
            }
        }

        public bool IsScaning
        {
            get{return this.m_isScaning;}
            set
            {
                this.m_isScaning=value;
            }
        }

        //扫描时，第一次PreviewKeyDown时，IsScaning未知，若中途正在输入，IsScaning=false
        private void host_keyDown(object sender,KeyEventArgs e)
        {
            this.m_pointer++;
            // First key of a sequence: it is taken as a possible scan, and CheckInput is scheduled
            // with this key's count.
            if (this.m_pointer==1)
            {
                this.m_isScaning=true;
                UIAssistor.AsyncCall(this,"CheckInput",new object[] {e,
                                                                    this.m_pointer},100);
            }
            else//前后的时间差
            {
                // A gap over 100 ms between keys means typing, so the text so far is dropped,
                // though m_pointer keeps counting.
                if ((DateTime.Now-this.m_lastTime).TotalMilliseconds>100)
                {
                    this.m_text="";
                    this.IsScaning=false;
                }
            }
            // Return is left out of m_lastTime so DelayProcess can measure the gap from the last
            // data key to the Return.
            if (e.KeyCode!=Keys.Return)
            {
                this.m_lastTime=DateTime.Now;
                // The text itself is collected from KeyPress, which gives the typed character and
                // leaves Return out.
            }
        }

        private void host_keyPress(object sender,KeyPressEventArgs e)
        {
            if (!char.IsControl(e.KeyChar))
            {
                this.m_text+=e.KeyChar.ToString();
            }
        }

        private void host_keyUp(object sender,KeyEventArgs e)
        {
            //回车后一定会有停顿            
            if (e.KeyCode==Keys.Return)
            {
                UIAssistor.AsyncCall(
                    this,
                    "DelayProcess",
                    new object[] {e,this.m_pointer,DateTime.Now},
                                        100);
            }
        }


        /// <summary>
        /// 清除监视
        /// </summary>
        public void ClearMonitor()
        {
            this.m_isScaning=false;
            this.m_pointer=0;
            this.m_text="";
        }
         
        /// <summary>
        /// 判断基本逻辑
        /// </summary>
        /// <param name="e"></param>
        /// <param name="_idx"></param>
        private void CheckInput(KeyEventArgs e,int _idx)
        {
            // The count is unchanged only when the first key stayed alone, so it is not treated as
            // a scan; a Return as the first key is left for DelayProcess.
            if ((this.m_pointer==_idx)
                    &&(e.KeyCode!=Keys.Return))
            {
                ClearMonitor();
            }
        }

        /// <summary>
        /// 判断回车时间与最后一次时间的长度
        /// </summary>
        /// <param name="e"></param>
        /// <param name="_idx"></param>
        /// <param name="_pressTime"></param>
        private void DelayProcess(KeyEventArgs e,int _idx,DateTime _pressTime)
        {
            // Another key came after this Return, so a newer check owns the result.
            if (this.m_pointer!=_idx)
            {
                return;
            }
            //判断差值     
            double x=(_pressTime-this.m_lastTime).TotalMilliseconds;
            // Example: a scanner sends 12345 then Return within a few milliseconds; the count
            // reaches 6, the first CheckInput sees 6 instead of 1 and clears nothing, this call
            // gets 6, the gap is under 100 ms and 5 characters meet the minimum of 2, so AfterScan
            // receives 12345.
            if ((x<100)                            
                && (this.m_text.Length>=this.m_minLength)
                && (this.AfterScan!=null))
            {       
                this.AfterScan(this,this.m_text);
            }

            // Reset after every Return that is still current, whether or not AfterScan fired, so
            // the next sequence starts from a count of one.
            this.ClearMonitor();

        }
    }
}
