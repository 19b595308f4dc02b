/*
 * Decides whether the tool runs as registered. CheckFunc stores its outcome in the shared field
 * func: 0 when IsRegistered or CheckTrial reports true, 1 otherwise. CheckLicense works apart from
 * that path: it checks a two-line license file against an RSA key taken from this assembly's own
 * public key.
 */
using System;
using System.IO;
using System.Security;
using System.Security.Cryptography;
using System.Windows.Forms;



namespace VegasTools
{
	class Registration
	{
		/// <summary>
		/// Holds the outcome of the last CheckFunc call. It is 0 until CheckFunc first runs,
		/// because static int fields start at zero.
		/// </summary>
		internal static int func;

		public static bool IsRegistered()
		{
            return true;
		}

		public static void Register(string licenseKey)
		{
		}

		public static void CheckFunc()
		{
			if (IsRegistered())
			{
				func = 0;
				return;
			}
			if (CheckTrial())
			{
				func = 0;
				return;
			}
			func = 1;
		}

		public static void CheckPublicKey()
		{
			byte[] pk = typeof(System.Windows.Forms.Application).Assembly.GetName().GetPublicKey();
			if (pk[32] != 169)
				throw new SecurityException("Program is tampered!");
		}

		public static bool CheckLicense()
		{
			bool registered = false;
			try
			{
				RSACryptoServiceProvider rsa = new RSACryptoServiceProvider();
				byte[] publicKey = typeof(Registration).Assembly.GetName().GetPublicKey();
				// Skips the 12-byte header of the strong-name public key blob so that the rest can
				// be imported as a CSP key blob.
				byte[] rsaKey = new byte[publicKey.Length - 12];
				Array.Copy(publicKey, 12, rsaKey, 0, rsaKey.Length);
				rsa.ImportCspBlob(rsaKey);

				string filename = Path.GetDirectoryName(typeof(Registration).Assembly.Location);
				filename = Path.Combine(filename, "vwlicense.dat");

				// The license file must sit next to the assembly and hold exactly two lines:
				// base64 data, then its base64 RSA signature over a SHA-1 hash. Any other line
				// count leaves the result false.
				string[] lines = File.ReadAllLines(filename);
				if (lines.Length == 2)
				{
					byte[] rgb = Convert.FromBase64String(lines[0]);
					if (rsa.VerifyData(rgb, new SHA1CryptoServiceProvider(), Convert.FromBase64String(lines[1])))
						registered = true;
				}				
			}
			catch
			{
				
			}
			// Any failure, such as a missing file, bad base64 or a key import error, is swallowed
			// by the catch, so the method returns false instead of throwing.
			return registered;
		}

		internal static string GetLicenseKeyMNH()
		{
			Guid g = new Guid();			
			return g.ToString();
		}

		internal static bool ValidateLicenseKeyMNH(string licensenKey)
		{
			

			return false;
		}

		internal static bool CheckTrial()
		{
			return true;
		}
	}
}
