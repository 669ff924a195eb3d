/*
 * Finds a license by trying, in order, a license file in the working directory, a per-user trial
 * binary under the appdata path, and finally starting a trial from a default binary beside the
 * program. Starting a trial rewrites the default binary with the start time and creates the
 * per-user binary, which is then read back. Values are stored as DateTime binary Int64s and Base64
 * strings encrypted with TripleDES, with '#' padding stripped after decryption. A fixed marker
 * date in the first slot tells an unused default binary and a per-user trial record apart from the
 * others.
 */
using System.Text;
using System;
using System.Security.Cryptography;
using System.IO;
using VELLENO.Dashboard.Structs.Editions;
using VELLENO.Dashboard.Helpers;
using VELLENO.Dashboard.Structs;

namespace VELLENO.Dashboard.License {
	/********************************
     * CreateLicense() 
     *      If licensefile could be read and it contains a license: return the license.
     *      If licensefile was not read:(may not exists or be corrupt)
     *          - Trial was used once? => try to read and return the license from the default binary
     *          - Trial was never used? => create the defaultlicensebinary and return the license
     *              Read the infos for the license from the defaultlicensefile and save them in the defaultlicensebinary inside Users's folder again(this time with the starting Date).
	********************************/
	public class LicenseMethods {

		/// <summary>
		/// Both names are relative, so they resolve against the current working directory.
		/// </summary>
		private readonly string licenseFile = "Dashboard.lic";
		private readonly string defaultLicenseFile = "Dashboard.bin";

		/// <summary>
		/// Returns null when no source yields a license.
		/// </summary>
		public LicenseInfo CreateLicense(Edition edition) {
			LicenseInfo importLicense = null;
			if (File.Exists(licenseFile)) {
				importLicense = CreateInfoFromBinary(licenseFile, edition, false);
			}

			if (importLicense == null) {
				if (File.Exists(Paths.GetUsersAppdataPath() + "\\" + defaultLicenseFile))
					importLicense = CreateInfoFromDefaultBinary(Paths.GetUsersAppdataPath() + "\\" + defaultLicenseFile, edition);

				if (importLicense == null) {
					if (File.Exists(defaultLicenseFile)) {
						// A trial is started only when the per-user binary is missing or
						// unreadable; after writing it, the per-user file is read back rather than
						// building the license from memory.
						if (StartTrialPeriod(defaultLicenseFile, Paths.GetUsersAppdataPath() + "\\" + defaultLicenseFile)) {
							if (File.Exists(Paths.GetUsersAppdataPath() + "\\" + defaultLicenseFile))
								importLicense = CreateInfoFromDefaultBinary(Paths.GetUsersAppdataPath() + "\\" + defaultLicenseFile, edition);
						}
					}
				}
			}

			return importLicense;
		}

		/// <summary>
		/// Creates LicenseInfo, if it could be read
		/// </summary>
		private LicenseInfo CreateInfoFromBinary(string file, Edition edition, bool isTrial) {
			LicenseInfo ret = null;
			// File.Open runs before the try, so its exceptions leave this method; once the file is
			// open, finally closes the reader.
			BinaryReader binReader = new BinaryReader(File.Open(file, FileMode.Open));
			// If the end of the file is reached before the expected number of items are read.
			try {
				byte[] testArr = new byte[3];
				// A three-byte probe: an empty file gives 0 and ret stays null; otherwise the
				// stream is rewound before the real reads.
				int readBytes = binReader.Read(testArr, 0, 3);

				if (readBytes != 0) {
					binReader.BaseStream.Seek(0, SeekOrigin.Begin);
					bool isKeyFileOk = true;
					Edition defaultEdition = edition;
					bool defaultIsTrial = isTrial;
					// Expected layout is an Int64 date followed by five length-prefixed strings; a
					// truncated file raises EndOfStreamException and yields null. The second date
					// is always MaxValue here.
					DateTime defaultFirstDate = DateTime.FromBinary(binReader.ReadInt64());
					DateTime defaultSecondDate = DateTime.MaxValue;
					string defaultLicN = DecryptMessage(binReader.ReadString(), GetSecretCode(), true).Trim(new char[] { '#' });
					string defaultCompany = DecryptMessage(binReader.ReadString(), GetSecretCode(), true).Trim(new char[] { '#' });
					string defaultHash1 = DecryptMessage(binReader.ReadString(), GetSecretCode(), true).Trim(new char[] { '#' });
					string defaultHash2 = DecryptMessage(binReader.ReadString(), GetSecretCode(), true).Trim(new char[] { '#' });
					string defaultHash3 = DecryptMessage(binReader.ReadString(), GetSecretCode(), true).Trim(new char[] { '#' });
					ret = new LicenseInfo(isKeyFileOk, defaultEdition, defaultIsTrial, defaultFirstDate, defaultSecondDate, defaultLicN, defaultCompany, defaultHash1, defaultHash2, defaultHash3);
				}
			} catch (EndOfStreamException) {
				return null;
			} finally {
				binReader.Close();
			}
			return ret;
		}
		/// <summary>
		/// Creates LicenseInfo, if it could be read
		/// </summary>
		private LicenseInfo CreateInfoFromDefaultBinary(string file, Edition edition) {
			LicenseInfo logInfo = null;
			DefaultLicenseRawMembers rawMembers = ReadDefaultBinary(file);
			if (rawMembers != null) {
				// Accepted only when the first slot holds the per-user marker date written by
				// StartTrialPeriod; the start is rebuilt as 60 days before the stored end, and the
				// hash fields are empty.
				if (rawMembers.FirstDate.Equals(new DateTime(1977, 9, 8)))
					logInfo = new LicenseInfo(true, edition, true, rawMembers.SecondDate - new TimeSpan(60, 0, 0, 0), rawMembers.SecondDate, rawMembers.License, rawMembers.Company, "", "", "");
			}
			return logInfo;
		}
		/// <summary>
		/// Reads the raw members of the default license binary, if it could be read
		/// </summary>
		private DefaultLicenseRawMembers ReadDefaultBinary(string file) {
			// For an empty file a non-null object with default dates comes back, which fails the
			// marker checks in both callers.
			DefaultLicenseRawMembers retRawMembers = new DefaultLicenseRawMembers();
			BinaryReader binReader = new BinaryReader(File.Open(file, FileMode.Open));
			// If the end of the file is reached before the expected number of items are read.
			try {
				byte[] testArr = new byte[3];
				int readBytes = binReader.Read(testArr, 0, 3);

				if (readBytes != 0) {
					binReader.BaseStream.Seek(0, SeekOrigin.Begin);
					retRawMembers.FirstDate = DateTime.FromBinary(binReader.ReadInt64());
					retRawMembers.License = DecryptMessage(binReader.ReadString(), GetSecretCode(), true).Trim(new char[] { '#' });
					retRawMembers.Company = DecryptMessage(binReader.ReadString(), GetSecretCode(), true).Trim(new char[] { '#' });
					retRawMembers.SecondDate = DateTime.FromBinary(binReader.ReadInt64());
				}
			} catch (EndOfStreamException) {
				return null;
			} finally {
				binReader.Close();
			}
			return retRawMembers;
		}
		private bool StartTrialPeriod(string fileToManipulate, string fileToCreate) {
			bool retVal = false;
			DefaultLicenseRawMembers rawMembers = ReadDefaultBinary(fileToManipulate);
			if (rawMembers != null) {
				// An unused default binary (other marker, SecondDate 0 to 183 whole days ago) is
				// first rewritten with now as its start, then the per-user file gets an end 60
				// days from now. Otherwise, if the stored start is 0 to 60 days old, the per-user
				// file is recreated with end equal to start plus 60 days, e.g. started 10 days ago
				// means ending in 50.
				if (rawMembers.FirstDate.Equals(new DateTime(1967, 9, 8)) && (DateTime.Now - rawMembers.SecondDate).Days >= 0 && (DateTime.Now - rawMembers.SecondDate).Days <= 183) {
					if (WriteDefaultBinary(fileToManipulate, DateTime.Now, rawMembers.License, rawMembers.Company, rawMembers.SecondDate))
						retVal = WriteDefaultBinary(fileToCreate, new DateTime(1977, 9, 8), rawMembers.License, rawMembers.Company, DateTime.Now + new TimeSpan(60, 0, 0, 0, 0));
				} else if ((DateTime.Now - rawMembers.FirstDate).Days >= 0 && (DateTime.Now - rawMembers.FirstDate).Days <= 60) {
					retVal = WriteDefaultBinary(fileToCreate, new DateTime(1977, 9, 8), rawMembers.License, rawMembers.Company, rawMembers.FirstDate + new TimeSpan(60, 0, 0, 0, 0));
				}
			}
			return retVal;
		}
		private bool WriteDefaultBinary(string fileToManipulate, DateTime firstDate, string license, string company, DateTime secondDate) {
			try {
				// FileMode.Create overwrites an existing file. License and company are padded with
				// '#' to 64 and 24 characters; a longer value makes the padding throw, which
				// returns false.
				using (BinaryWriter binWriter = new BinaryWriter(File.Open(fileToManipulate, FileMode.Create))) {
					binWriter.Write(firstDate.ToBinary());
					binWriter.Write(EncryptMessage(license + new string('#', 64 - license.Length), GetSecretCode(), true));
					binWriter.Write(EncryptMessage(company + new string('#', 24 - company.Length), GetSecretCode(), true));
					binWriter.Write(secondDate.ToBinary());
				}
			} catch (Exception) {
				//Datei existiert nicht, ist corrupt, Pfad nicht vorhanden.
				return false;
			}
			return true;
		}

		/// <summary>
		/// The same key feeds both EncryptMessage and DecryptMessage, so changing it makes existing
		/// binaries undecryptable.
		/// </summary>
		private string GetSecretCode() {
			return "01234567890SecretCode";
		}

		/// <summary>
		/// With useHashing the key is the 16-byte MD5 of its UTF-8 bytes, otherwise the raw bytes;
		/// ECB and PKCS7 must match DecryptMessage.
		/// </summary>
		private string EncryptMessage(string toEncrypt, string key, bool useHashing) {
			byte[] keyArray;
			byte[] toEncryptArray = UTF8Encoding.UTF8.GetBytes(toEncrypt);

			if (useHashing) {
				MD5CryptoServiceProvider hashmd5 = new MD5CryptoServiceProvider();
				keyArray = hashmd5.ComputeHash(UTF8Encoding.UTF8.GetBytes(key));
			} else
				keyArray = UTF8Encoding.UTF8.GetBytes(key);

			TripleDESCryptoServiceProvider tdes = new TripleDESCryptoServiceProvider();
			tdes.Key = keyArray;
			tdes.Mode = CipherMode.ECB;
			tdes.Padding = PaddingMode.PKCS7;

			ICryptoTransform cTransform = tdes.CreateEncryptor();
			byte[] resultArray = cTransform.TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length);

			return Convert.ToBase64String(resultArray, 0, resultArray.Length);
		}

		private string DecryptMessage(string toDecrypt, string key, bool useHashing) {
			try {
				byte[] keyArray;
				byte[] toDecryptArray = Convert.FromBase64String(toDecrypt);

				if (useHashing) {
					MD5CryptoServiceProvider hashmd5 = new MD5CryptoServiceProvider();
					keyArray = hashmd5.ComputeHash(UTF8Encoding.UTF8.GetBytes(key));
				} else
					keyArray = UTF8Encoding.UTF8.GetBytes(key);

				TripleDESCryptoServiceProvider tdes = new TripleDESCryptoServiceProvider();
				tdes.Key = keyArray;
				tdes.Mode = CipherMode.ECB;
				tdes.Padding = PaddingMode.PKCS7;

				// Empty Base64 returns the input as is, and any failure (bad Base64, wrong key,
				// bad padding) also returns the input text rather than throwing.
				string retVal = toDecrypt;
				if (toDecryptArray.Length > 0) {
					ICryptoTransform cTransform = tdes.CreateDecryptor();
					byte[] resultArray = cTransform.TransformFinalBlock(toDecryptArray, 0, toDecryptArray.Length);
					retVal = UTF8Encoding.UTF8.GetString(resultArray);
				}
				return retVal;
			} catch (Exception e) {
				string text = e.Message; //Only for debug-stepping in.
				return toDecrypt;
			}
		}

	}
}
