// The host's part for DorteLor, as a point-of-sale program does it through COM: it fills an
// EvmetorPayInfo from a JSON file, adds the goods one by one with AddGoodsDetail, calls
// PayMain.Main and prints the PayReturnToProduct as JSON.
//   mono PayHost.exe request.json [name=value ...]     (each name=value sets one field)
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace DorteLor.PayHost
{
    static class Program
    {
        [STAThread]
        static int Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.Error.WriteLine("usage: PayHost.exe request.json [name=value ...]");
                return 2;
            }
            JObject request = JObject.Parse(File.ReadAllText(args[0]));
            for (int i = 1; i < args.Length; i++)
            {
                int eq = args[i].IndexOf('=');
                request[args[i].Substring(0, eq)] = args[i].Substring(eq + 1);
            }
            EvmetorPayInfo payinfo = request.ToObject<EvmetorPayInfo>();
            List<goods_detail> goods = payinfo.goods_detail ?? new List<goods_detail>();
            payinfo.goods_detail = null;

            PayMain pay = new PayMain();
            foreach (goods_detail g in goods)
            {
                pay.AddGoodsDetail(payinfo, g.goods_id, g.goods_name, g.quantity, g.price);
            }
            PayReturnToProduct rt = pay.Main(payinfo);
            Console.WriteLine(JsonConvert.SerializeObject(rt, Formatting.Indented));
            return 0;
        }
    }
}
