using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using VELLENO.Dashboard.Structs.Localization;

namespace VELLENO.Dashboard.Structs.Data
{
  /// <summary>
  /// Encrypts connection strings and passwords for the board file (AES with a key of its own and a
  /// random IV in front of the cipher text, as Base64), and masks the password of a connection string
  /// for display while keeping it to unmask the string again.
  /// </summary>
  public class CryptTools
  {
    private const string Mask = "*******";
    private static readonly byte[] key = SHA256.Create().ComputeHash(Encoding.UTF8.GetBytes("VELLENO.Dashboard.Structs.Data.CryptTools"));

    /// <summary>
    /// The password that the masked connection string hides.
    /// </summary>
    private string unmaskedPassword = "";

    public CryptTools()
    {
    }

    /// <summary>
    /// With readPassword the password contained in the connection string is kept for unmasking.
    /// </summary>
    public CryptTools(string connectionString, DataProvider provider, bool readPassword)
    {
      if (readPassword)
        unmaskedPassword = GetPassFromConnectionString(connectionString) ?? "";
    }

    /// <summary>
    /// For a connection string that is already masked: the password it hides is given.
    /// </summary>
    public CryptTools(string connectionString, DataProvider provider, bool readPassword, string unmaskedPassword)
    {
      this.unmaskedPassword = unmaskedPassword ?? "";
    }

    public CryptTools(CryptTools cryptTools)
    {
      unmaskedPassword = cryptTools.unmaskedPassword;
    }

    public string GetUnmaskedPassword()
    {
      return unmaskedPassword;
    }

    public string GetMaskedConnectionString(string connectionString)
    {
      string pass = GetPassFromConnectionString(connectionString);
      return string.IsNullOrEmpty(pass) ? connectionString : ReplacePassword(connectionString, pass, Mask);
    }

    /// <summary>
    /// Throws CryptographicException, with the key of its text, when the string holds no password or
    /// no password was kept.
    /// </summary>
    public string GetUnmaskedConnectionString(string maskedConnectionString)
    {
      if (GetPassFromConnectionString(maskedConnectionString) == null)
        throw new CryptographicException(new StructsKeys().Chart.CryptNoPwd);
      if (unmaskedPassword == "")
        throw new CryptographicException(new StructsKeys().Chart.CryptUnmaskedIsEmpty);
      return ReplacePassword(maskedConnectionString, Mask, unmaskedPassword);
    }

    /// <summary>
    /// Gives each Password or Pwd entry whose value is oldValue the value newValue; the rest of the
    /// string stays as it is.
    /// </summary>
    private static string ReplacePassword(string connectionString, string oldValue, string newValue)
    {
      return string.Join(";", connectionString.Split(';').Select(part =>
      {
        string[] pair = part.Split(new[] { '=' }, 2);
        return pair.Length == 2 && IsPasswordKey(pair[0]) && pair[1].Trim() == oldValue ? pair[0] + "=" + newValue : part;
      }));
    }

    private static bool IsPasswordKey(string key)
    {
      return key.Trim().ToLower().EndsWith("password") || key.Trim().ToLower() == "pwd";
    }

    /// <summary>
    /// The value of the first Password or Pwd entry (any key ending in "password", as Access has),
    /// or null when there is none.
    /// </summary>
    public static string GetPassFromConnectionString(string connectionString)
    {
      if (connectionString == null)
        return null;
      return connectionString.Split(';')
        .Select(part => part.Split(new[] { '=' }, 2))
        .Where(pair => pair.Length == 2)
        .Where(pair => IsPasswordKey(pair[0]))
        .Select(pair => pair[1].Trim())
        .FirstOrDefault();
    }

    public string GetEncryptedConnectionString(string connectionString)
    {
      return GetEncryptedString(connectionString);
    }

    public string GetDecryptedConnectionString(string encryptedConnectionString)
    {
      return GetDecryptedString(encryptedConnectionString);
    }

    public string GetEncryptedString(string plainText)
    {
      using (Aes aes = Aes.Create())
      using (MemoryStream stream = new MemoryStream())
      {
        aes.Key = key;
        stream.Write(aes.IV, 0, aes.IV.Length);
        using (CryptoStream crypt = new CryptoStream(stream, aes.CreateEncryptor(), CryptoStreamMode.Write))
        {
          byte[] plain = Encoding.UTF8.GetBytes(plainText ?? "");
          crypt.Write(plain, 0, plain.Length);
        }
        return Convert.ToBase64String(stream.ToArray());
      }
    }

    /// <summary>
    /// Throws CryptographicException when the text was not encrypted by GetEncryptedString; an empty
    /// text (as the board file holds for an empty password) gives an empty text.
    /// </summary>
    public string GetDecryptedString(string encryptedText)
    {
      if (string.IsNullOrEmpty(encryptedText))
        return "";
      byte[] data;
      try
      {
        data = Convert.FromBase64String(encryptedText ?? "");
      }
      catch (FormatException e)
      {
        throw new CryptographicException(e.Message);
      }
      using (Aes aes = Aes.Create())
      {
        if (data.Length <= aes.IV.Length)
          throw new CryptographicException();
        aes.Key = key;
        aes.IV = data.Take(aes.IV.Length).ToArray();
        using (ICryptoTransform decryptor = aes.CreateDecryptor())
        {
          byte[] plain = decryptor.TransformFinalBlock(data, aes.IV.Length, data.Length - aes.IV.Length);
          return Encoding.UTF8.GetString(plain);
        }
      }
    }
  }
}
