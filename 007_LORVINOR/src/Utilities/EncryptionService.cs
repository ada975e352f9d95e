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
