/*
 * Wraps a referred-user response for display. The constructor copies the name, join date and
 * free-month flag, and the getters build a shortened name and pick colors from the resource
 * service according to that flag.
 */
using System;
using System.Globalization;
using System.Linq;
using LORVINOR.Forms.Resources;
using LORVINOR.Models;
using Xamarin.Forms;
namespace LORVINOR.Forms
{
	/// <summary>
	/// Referral item view model.
	/// </summary>
	public class ReferralItemViewModel
	{
		readonly IResourceService _resourceService;
		public ReferralItemViewModel(IResourceService resourceService, ReferredUserResponse referredUserResponse)
		{
			_resourceService = resourceService;
			FirstName = referredUserResponse.FirstName;
			LastName = referredUserResponse.LastName;
			// A null FreeMonth becomes false, so such users get the non-free colors.
			IsFree = referredUserResponse.FreeMonth.GetValueOrDefault();
			Date = referredUserResponse.JoinDate;
		}

		public string? FirstName { get; set; }
		public string? LastName { get; set; }
		public bool IsFree { get; set; }
		public DateTime? Date { get; set; }

		public string NameDisplay
		{
			get
			{
				string result = FirstName;
				if (!string.IsNullOrWhiteSpace(LastName))
				{
					// For example, "Ana" and "Smith" give "Ana S.", and a one-letter last name "B"
					// gives "Ana B" with no dot. A blank last name leaves FirstName alone, which
					// may be null.
					string dot = LastName.Length == 1 ? string.Empty : ".";
					result += $" {LastName.First()}{dot}";
				}
				return result;
			}
		}

		public string FreeMonth => Strings.FreeMonth.ToUpper(CultureInfo.CurrentCulture);

		/// <summary>
		/// IsFree picks one of two resource keys here and in the two colors below.
		/// </summary>
		public Color BackgroundColor => _resourceService.Get<Color>(IsFree ? ResourceKeys.Global_Colors_PFGreenLight : ResourceKeys.Global_Colors_PFGray);

		public Color NameColor => _resourceService.Get<Color>(IsFree ? ResourceKeys.Global_Colors_PFWhite : ResourceKeys.Global_Colors_PFGreenLight);

		public Color DateColor => _resourceService.Get<Color>(IsFree ? ResourceKeys.Global_Colors_PFWhite : ResourceKeys.Global_Colors_TextDark_SemanticGray);
	}
}
