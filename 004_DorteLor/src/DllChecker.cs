using System;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;

namespace DorteLor
{
    /// <summary>
    /// Decrypts total_amount_enc: base64 RSA (PKCS#1 v1.5) text, with the private key in
    /// EvmetorPayAmtKey.xml beside the assembly. Throws when it can't.
    /// </summary>
    public static class DllChecker
    {
        private const string KeyFileName = "EvmetorPayAmtKey.xml";

        public static string RSADecrypt(string enc)
        {
            string keyFile = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().ManifestModule.FullyQualifiedName), KeyFileName);
            using (RSACryptoServiceProvider rsa = new RSACryptoServiceProvider())
            {
                rsa.FromXmlString(File.ReadAllText(keyFile));
                return Encoding.UTF8.GetString(rsa.Decrypt(Convert.FromBase64String(enc), false));
            }
        }
    }
}
