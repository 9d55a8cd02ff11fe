/*
 * Turns objects into XML strings and back, optionally wrapping the text in DES encryption stored
 * as Base64. It also reads and writes such strings under the app's persistent data folder, with a
 * PlayerPrefs fallback. serialize and deserialize round-trip only when both get the same encrypt
 * flag. writeFile stores only to disk, while hasFile and loadFile also check PlayerPrefs under the
 * same name, and deleteFile clears both.
 */
using UnityEngine;
using System;
using System.IO;
using System.Xml.Serialization;
using System.Xml;
using System.Security.Cryptography;
using System.Text;

public class WMFileUtils
{
	/// <summary>
	/// Example: pFile "save" maps to persistentDataPath/save.wmdata.
	/// </summary>
	private static string _getDataFilePath(string pFile) { return Application.persistentDataPath+"/"+_getDataFileName(pFile); }
	private static string _getDataFileName(string pFile) { return pFile+".wmdata"; }



	public static string serialize<T>(T pData, bool pEncrypt)
	{
		// Convert data class to string
		XmlSerializer xmlSerializer=new XmlSerializer(typeof(T));
		XmlWriterSettings xmlWriterSettings=new XmlWriterSettings();
		xmlWriterSettings.Encoding=new UnicodeEncoding(false, false);
		xmlWriterSettings.Indent=false;
		xmlWriterSettings.OmitXmlDeclaration=true;
		StringWriter textWriter=new StringWriter();
		XmlWriter xmlWriter=XmlWriter.Create(textWriter, xmlWriterSettings);
		xmlSerializer.Serialize(xmlWriter, pData);
		xmlSerializer=null;
		xmlWriterSettings=null;
		xmlWriter=null;

		string finalString=textWriter.ToString();

		// Encrypt if needed
		if (pEncrypt)
		{
			DESCryptoServiceProvider DES=new DESCryptoServiceProvider();
			DES.GenerateIV();
			// The key is derived from a fixed passphrase with the freshly generated IV as salt, so
			// each call yields a different key and ciphertext for the same text.
			Rfc2898DeriveBytes pdb=new Rfc2898DeriveBytes("SAVE_PASSWORD_PLACEHOLDER", DES.IV, 1000);
			byte[] key=pdb.GetBytes(8);

			using (MemoryStream memStream=new MemoryStream())
			{
				using(CryptoStream cryptoStream=new CryptoStream(memStream, DES.CreateEncryptor(key, DES.IV), CryptoStreamMode.Write))
				{
					// The IV goes to the raw stream ahead of any ciphertext, giving the layout of
					// 8 IV bytes followed by the encrypted UTF-8 text; deserialize reads the IV
					// back from the front.
					memStream.Write(DES.IV, 0, DES.IV.Length);

					byte[] bytes=Encoding.UTF8.GetBytes(finalString);
					cryptoStream.Write(bytes, 0, bytes.Length);
					// Flushing pads and writes the last block; reading memStream before this would
					// lose the tail.
					cryptoStream.FlushFinalBlock();

					finalString=Convert.ToBase64String(memStream.ToArray());
				}
			}

			DES=null;
			pdb=null;
			key=null;
		}

		return finalString;
	}



	public static T deserialize<T>(string pString, bool pDecrypt)
	{
		// Null or empty input yields default(T) without reaching the serializer.
		if (string.IsNullOrEmpty(pString)) { return default(T); }

		try
		{
			// Decryption
			if (pDecrypt)
			{
				byte[] encryptedBytes=Convert.FromBase64String(pString);
				using(MemoryStream memStream=new MemoryStream(encryptedBytes))
				{
					DESCryptoServiceProvider DES=new DESCryptoServiceProvider();
					byte[] IV=new byte[8];
					memStream.Read(IV, 0, IV.Length);
					Rfc2898DeriveBytes pdb=new Rfc2898DeriveBytes("SAVE_PASSWORD_PLACEHOLDER", IV, 1000);
					byte[] key=pdb.GetBytes(8);

					using(CryptoStream cryptoStream=new CryptoStream(memStream, DES.CreateDecryptor(key, IV), CryptoStreamMode.Read))
					{
						using(StreamReader reader=new StreamReader(cryptoStream))
						{
							pString=reader.ReadToEnd();
						}
					}
				}
			}

			// Convert xml string to data class
			XmlSerializer xmlSerializer=new XmlSerializer(typeof(T));
			StringReader textReader=new StringReader(pString);
			XmlReader xmlReader=XmlReader.Create(textReader, new XmlReaderSettings());
			
			// A failure in Base64 decoding, decryption or XML parsing is caught below and also
			// yields default(T), so callers get the same result for bad data as for no data.
			return (T)xmlSerializer.Deserialize(xmlReader);
		}
		catch (Exception) { }

		return default(T);
	}



	public static void writeFile(string pFile, string pData)
	{
		StreamWriter streamWriter=File.CreateText(_getDataFilePath(pFile));
		streamWriter.Write(pData);
		streamWriter.Close();
		streamWriter=null;
	}

	public static bool hasFile(string pFile)
	{
		if (File.Exists(_getDataFilePath(pFile))) { return true; }
		if (PlayerPrefs.GetString(pFile)!=string.Empty) { return true; }

		return false;
	}

	public static string loadFile(string pFile)
	{
		// Load file from persistent data
		string returnString=string.Empty;
		if (File.Exists(_getDataFilePath(pFile)))
		{
			StreamReader streamReader=File.OpenText(_getDataFilePath(pFile));
			// Lines are joined without their line breaks, so the returned text contains none.
			string s=streamReader.ReadLine();
			while (s!=null)
			{
				returnString+=s;
				s=streamReader.ReadLine();
			}
			streamReader.Close();
			streamReader=null;
			s=null;

			// An empty file falls through to PlayerPrefs instead of returning.
			if (returnString!=null && returnString!=string.Empty) { return _finishLoadFile(returnString, pFile, "PersistentData"); }
		}

		// Load data from player prefs
		returnString=PlayerPrefs.GetString(pFile);
		if (returnString!=string.Empty) { return _finishLoadFile(returnString, pFile, "PlayerPrefs"); }

		// Loading has failed
		return _finishLoadFile(string.Empty, pFile, "Load Failed");
	}

	private static string _finishLoadFile(string pData, string pFile, string pType)
	{
		// Returns pData unchanged; pFile and pType carry the name and the source label.
		return pData;
	}

	public static void deleteFile(string pFile)
	{
		PlayerPrefs.DeleteKey(pFile);
		if (File.Exists(_getDataFilePath(pFile))) { File.Delete(_getDataFilePath(pFile)); }
	}

}
