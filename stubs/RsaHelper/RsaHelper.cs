// Stand-in for the native encryption DLL that DorteLor calls through RsaHelper (a Windows DLL,
// not to be had here): a managed replacement with the same calls. GetVer gives the version
// text; GetEnc encrypts with the merchant server's public key (RSA, PKCS#1 v1.5, base64), whose
// private half stubs/PayServer holds. Each call writes its result into the caller's buffer.
using System;
using System.Security.Cryptography;
using System.Text;

namespace DorteLor
{
    public static class RsaHelper
    {
        private const string Version = "RSA2048-1.0";

        private const string PubKey = "<RSAKeyValue><Modulus>jwjP/JqXZ/s3F1vDwk2ET7emUQO73OtnSzg45vYIXR5DVJGnvv7dgYtzMK2So31/7dhd2xSlppjrCGus32DEhsCudXaKttEmCy6nf7jdx+H4cqcLhjvfc2/OkXfxiNfD+eqijEzy2OT3/eG6iKWibs4xNUo5f65cvp7nT03ATxahbTwT3mK5f4Sm96Ca6t1TBEcXb469SpuBI0LRVbXNBJl+40cljZ6kQGWwTXYwqhTNvR9Cs0DFcxCXl9EJdEknlZkf7q80QmIfyGGdKaQScKQCHP7WupOA5d9fk5irZ8uZLS1IZnQT94vO21csMRPujAMIngH6lut6/x+uenooCw==</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>";

        public static void GetVer(StringBuilder result, int len)
        {
            Put(result, len, Version);
        }

        public static void GetEnc(string plain, StringBuilder result, int len)
        {
            using (RSACryptoServiceProvider rsa = new RSACryptoServiceProvider())
            {
                rsa.FromXmlString(PubKey);
                Put(result, len, Convert.ToBase64String(rsa.Encrypt(Encoding.UTF8.GetBytes(plain), false)));
            }
        }

        // The buffer is reused by the caller, so it is cleared first; at most len characters.
        private static void Put(StringBuilder result, int len, string text)
        {
            result.Clear();
            result.Append(text.Length > len ? text.Substring(0, len) : text);
        }
    }
}
