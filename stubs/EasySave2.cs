// Stand-in for Easy Save 2 (ES2): each identifier's part before '?' names a file in
// Application.persistentDataPath. With encrypt=true the value is encrypted with the identifier's
// password (AES, key derived from the password), and loading it with another password fails.
using System;
using System.Globalization;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

public static class ES2
{
	const string Check = "ES2:";

	static (string path, bool encrypt, string password) Parse(string identifier)
	{
		string[] parts = identifier.Split('?');
		bool encrypt = false;
		string password = "";
		// Only the encrypt and password options are read; any other option, such as a tag, is
		// ignored. Every identifier naming the same file therefore shares one stored value, unlike
		// Easy Save 2, where tags let one file hold several values.
		if (parts.Length > 1)
			foreach (string option in parts[1].Split('&'))
			{
				string[] kv = option.Split('=');
				if (kv[0] == "encrypt") encrypt = kv.Length > 1 && kv[1] == "true";
				if (kv[0] == "password") password = kv.Length > 1 ? kv[1] : "";
			}
		return (Path.Combine(Application.persistentDataPath, parts[0]), encrypt, password);
	}

	static byte[] Key(string password, byte[] salt) =>
		Rfc2898DeriveBytes.Pbkdf2(Encoding.UTF8.GetBytes(password), salt, 1000, HashAlgorithmName.SHA256, 32);

	public static void Save<T>(T value, string identifier)
	{
		var (path, encrypt, password) = Parse(identifier);
		Directory.CreateDirectory(Path.GetDirectoryName(path));
		string text = Convert.ToString(value, CultureInfo.InvariantCulture);
		if (!encrypt)
		{
			File.WriteAllText(path, text);
			return;
		}
		byte[] salt = RandomNumberGenerator.GetBytes(16);
		using Aes aes = Aes.Create();
		aes.Key = Key(password, salt);
		aes.GenerateIV();
		byte[] cipher = aes.EncryptCbc(Encoding.UTF8.GetBytes(Check + text), aes.IV);
		using var file = File.Create(path);
		file.Write(salt);
		file.Write(aes.IV);
		file.Write(cipher);
	}

	public static T Load<T>(string identifier)
	{
		var (path, encrypt, password) = Parse(identifier);
		string text;
		if (!encrypt) text = File.ReadAllText(path);
		else
		{
			byte[] data = File.ReadAllBytes(path);
			using Aes aes = Aes.Create();
			aes.Key = Key(password, data[..16]);
			try { text = Encoding.UTF8.GetString(aes.DecryptCbc(data[32..], data[16..32])); }
			catch (CryptographicException) { text = ""; }
			if (!text.StartsWith(Check))
				throw new InvalidOperationException("ES2: could not decrypt '" + Path.GetFileName(path) + "': the password is not the one it was saved with.");
			text = text.Substring(Check.Length);
		}
		return (T)Convert.ChangeType(text, typeof(T), CultureInfo.InvariantCulture);
	}

	public static bool Exists(string identifier) => File.Exists(Parse(identifier).path);
}
