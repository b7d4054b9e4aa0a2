using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

/// <summary>
/// Encrypts the save files with a fixed key; the encrypted text is one line of Base64.
/// </summary>
public class Crypt
{
	private static readonly byte[] key = Encoding.ASCII.GetBytes("bmx-save-files-k");
	private static readonly byte[] iv = Encoding.ASCII.GetBytes("bmx-save-files-v");

	public static string Encrypt(string text)
	{
		using (Aes aes = Aes.Create())
		{
			byte[] data = Encoding.UTF8.GetBytes(text);
			return Convert.ToBase64String(aes.CreateEncryptor(key, iv).TransformFinalBlock(data, 0, data.Length));
		}
	}

	public static string Decrypt(string text)
	{
		using (Aes aes = Aes.Create())
		{
			byte[] data = Convert.FromBase64String(text);
			return Encoding.UTF8.GetString(aes.CreateDecryptor(key, iv).TransformFinalBlock(data, 0, data.Length));
		}
	}
}
