using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Alsator.Wibu
{
	/// <summary>
	/// AES encryption of the prefs file. The output is a random IV followed by the CBC cipher text of the
	/// UTF-8 text, under a key derived from the licensor's own passphrase.
	/// </summary>
	class SimpleAES
	{
		private static readonly byte[] key = new SHA256Managed().ComputeHash(Encoding.UTF8.GetBytes("ALSATOR InpefaPluginLicensor prefs"));

		public byte[] Encrypt(string text)
		{
			using (Aes aes = Aes.Create())
			{
				aes.Key = key;
				aes.GenerateIV();
				using (MemoryStream output = new MemoryStream())
				{
					output.Write(aes.IV, 0, aes.IV.Length);
					using (CryptoStream crypto = new CryptoStream(output, aes.CreateEncryptor(), CryptoStreamMode.Write))
					{
						byte[] data = Encoding.UTF8.GetBytes(text);
						crypto.Write(data, 0, data.Length);
					}
					return output.ToArray();
				}
			}
		}

		/// <summary>
		/// Throws when the data is too short or was not made by Encrypt with this key.
		/// </summary>
		public string Decrypt(byte[] data)
		{
			using (Aes aes = Aes.Create())
			{
				byte[] iv = new byte[aes.BlockSize / 8];
				Array.Copy(data, iv, iv.Length);
				aes.Key = key;
				aes.IV = iv;
				using (ICryptoTransform decryptor = aes.CreateDecryptor())
				{
					byte[] plain = decryptor.TransformFinalBlock(data, iv.Length, data.Length - iv.Length);
					return Encoding.UTF8.GetString(plain);
				}
			}
		}
	}
}
