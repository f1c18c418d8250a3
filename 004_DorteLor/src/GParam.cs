namespace DorteLor
{
    /// <summary>
    /// Settings shared by PayMain and the windows. The port, separator, file and section names
    /// and the timeouts are plain values, named in the README.
    /// </summary>
    public static class GParam
    {
        /// <summary>Port of the payment server on server_ip.</summary>
        public static int _evmetorPayPort = 18100;
        /// <summary>Separator between the fields of an encrypted request_data.</summary>
        public static string _spay_sp = "|";
        /// <summary>Seconds a payment call may take; the ini's evmetor_pay_channel changes it.</summary>
        public static int httpTimeOut = 30;
        /// <summary>Seconds before the wait window enables its cancel button.</summary>
        public static int CancelButtonEnableTrigger = 30;
        public static bool proxy_usesystemdefault = true;
        public static bool isLastOrderQuery = false;
        public static int RandomNoLen = 3;
        public static int interface_type = 0;
        public static string EnableQueryOrderBtn = "0";
        public static string evmetor_pay_channel = "";
        /// <summary>"1": Esc on the main window asks before it leaves.</summary>
        public static string _MainEscCfm = "0";
        /// <summary>"1": the wait window opens maximized.</summary>
        public static string WindowMax = "0";
        public static string _payWayName = "移动支付";
        public static PayClientOperType _curPayCliOperType = PayClientOperType.Common;

        public static string IniSectionName = "EvmetorPay";
        public static string CfgIniName = "EvmetorPay.ini";
        public static string CfgIniFullName = "";
        public static string InputIniName = "EvmetorPayInput.ini";
        public static string InputIniFullName = "";
        public static string ResultIniName = "EvmetorPayResult.ini";
        public static string ResultIniFullName = "";
        public static string InputTXTName = "EvmetorPayInput.txt";
        public static string InputTXTFullName = "";
        public static string InputXmlName = "EvmetorPayInput.xml";
        public static string InputXmlFullName = "";
        public static string EvmetorPayLastQueryOrderIni = "EvmetorPayLastQueryOrder.ini";
        public static string EvmetorPayLastQueryOrderIniFname = "";
    }
}
