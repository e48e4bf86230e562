/*
 * Static helpers that sign a string with an RSA private key and check such a signature with the
 * matching public key. Both keys are supplied as XML key strings.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace RENVORIA.WebScanShare
{
    class RENVORIACrypto
    {
        public static string SignData(string data, string prikey)
        {
            RSACryptoServiceProvider rsa = new RSACryptoServiceProvider(1024);
            rsa.FromXmlString(prikey);
            // Hashes the UTF-16 bytes with SHA-1 and returns Base64, so verification must use the
            // same encoding.
            return Convert.ToBase64String(rsa.SignData(Encoding.Unicode.GetBytes(data), new SHA1CryptoServiceProvider()));
        }
        public static bool VerifySignedData(string rawdata, string signeddata, string pubkey)
        {
            RSACryptoServiceProvider rsa = new RSACryptoServiceProvider(1024);
            rsa.FromXmlString(pubkey);
            return rsa.VerifyData(Encoding.Unicode.GetBytes(rawdata), new SHA1CryptoServiceProvider(), Convert.FromBase64String(signeddata));
        }
    }
}
