using System.Security.Cryptography;
using System.Net.Http;
using Newtonsoft.Json;
using LORVINOR.Core;

namespace LORVINOR.Utilities
{
	/// <summary>
	/// Holds the settings the encryption service needs; the key is supplied by the caller.
	/// </summary>
	public class EncryptionService
	{
		readonly IEssentialsService _essentialsService;
		string[] removeFromKey;
		string Salt;
		byte[] Prefix;
		private string _billingInfoKey;

		public EncryptionService(IEssentialsService essentialsService, string billingInfoKey)
        {
            _essentialsService = essentialsService;
            _billingInfoKey = billingInfoKey;
        }

		public EncryptionService(string billingInfoKey) : this(null, billingInfoKey)
		{
		}

		/// <summary>
		/// True when signature (base64, RSA PKCS#1 v1.5 over SHA-256 of the key text) was made for publicKey by the
		/// holder of the app's billing key.
		/// </summary>
		public bool VerifyPublicKey(string publicKey, string signature)
		{
			if (string.IsNullOrEmpty(publicKey) || string.IsNullOrEmpty(signature) || string.IsNullOrEmpty(_billingInfoKey))
				return false;
			try
			{
				using (var rsa = ImportPublicKey(_billingInfoKey))
					return rsa.VerifyData(System.Text.Encoding.UTF8.GetBytes(publicKey), System.Convert.FromBase64String(signature), HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
			}
			catch (System.Exception ex) when (ex is CryptographicException || ex is System.FormatException || ex is System.ArgumentException)
			{
				return false;
			}
		}

		/// <summary>
		/// Encrypts data for the holder of publicKey: a fresh AES-256-GCM key encrypts the data and RSA-OAEP (SHA-256)
		/// encrypts that key. Returns "key.nonce.ciphertext+tag", each part base64.
		/// </summary>
		public string EncryptBillingData(string data, string publicKey)
		{
			var aesKey = RandomNumberGenerator.GetBytes(32);
			var nonce = RandomNumberGenerator.GetBytes(AesGcm.NonceByteSizes.MaxSize);
			var plain = System.Text.Encoding.UTF8.GetBytes(data);
			var cipher = new byte[plain.Length];
			var tag = new byte[AesGcm.TagByteSizes.MaxSize];
			using (var aes = new AesGcm(aesKey, tag.Length))
				aes.Encrypt(nonce, plain, cipher, tag);
			using (var rsa = ImportPublicKey(publicKey))
				return string.Join(".", System.Convert.ToBase64String(rsa.Encrypt(aesKey, RSAEncryptionPadding.OaepSHA256)), System.Convert.ToBase64String(nonce), System.Convert.ToBase64String(System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Concat(cipher, tag))));
		}

		/// <summary>
		/// A PEM public key, or the base64 of its SubjectPublicKeyInfo.
		/// </summary>
		static RSA ImportPublicKey(string key)
		{
			var rsa = RSA.Create();
			if (key.Contains("-----BEGIN"))
				rsa.ImportFromPem(key);
			else
				rsa.ImportSubjectPublicKeyInfo(System.Convert.FromBase64String(key), out _);
			return rsa;
		}

		/// <summary>
		/// True only on iOS, so leading-zero stripping depends on the running platform.
		/// </summary>
		bool ShouldStripLeadingZero
		{
			get
			{
				return Xamarin.Forms.Device.RuntimePlatform == Xamarin.Forms.Device.iOS;
			}
		}
	}
}
