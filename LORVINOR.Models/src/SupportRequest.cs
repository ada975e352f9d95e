/*
 * Collects a support request's contact details, phone and request type, issue text, hidden
 * metadata and an optional screenshot. It also maps the picker's label strings to the matching
 * enums.
 */
using System.Collections.Generic;

namespace LORVINOR.Models
{
	public class SupportRequest
	{
		public string FirstName { get; set; }

		public string LastName { get; set; }

		public string Email { get; set; }

		public PhoneTypes PhoneTypeSelected { get; set; }

		public RequestTypes RequestTypeSelected { get; set; }

		public string IssueDescription { get; set; }

		/// <summary>
		/// Extra key-value pairs kept beside the visible fields.
		/// </summary>
		public Dictionary<string, string> HiddenMetadata { get; set; }

		public byte[] Screenshot { get; set; }

		/// <summary>
		/// Matching is exact and case-sensitive, so "iphone", null or any other text returns
		/// Unknown.
		/// </summary>
		public PhoneTypes PhoneTypeStringToEnum(string phoneType)
		{
			switch (phoneType)
			{
				case "iPhone":
					return PhoneTypes.iPhone;
				case "Android":
					return PhoneTypes.Android;
				default:
					return PhoneTypes.Unknown;
			}
		}

		/// <summary>
		/// The input must equal one of these labels exactly, including case and punctuation.
		/// Example: "Problem logging in" with a lowercase i returns Unknown, because the label is
		/// "Problem logging In".
		/// </summary>
		public RequestTypes RequestTypeStringToEnum(string requestType)
		{
			switch (requestType)
			{
				case "Cool ideas for the app":
					return RequestTypes.CoolIdeasForApp;
				case "Problem logging In":
					return RequestTypes.ProblemLoggingIn;
				case "Problem with workouts":
					return RequestTypes.ProblemWithWorkouts;
				case "Problem with sessions (PE@LORVINOR)":
					return RequestTypes.ProblemWithSessions;
				case "Problem with my profile":
					return RequestTypes.ProblemWithProfile;
				case "Problem linking membership":
					return RequestTypes.ProblemLinkingMembership;
				case "Problem logging activity":
					return RequestTypes.ProblemLoggingActivity;
				case "Problem with my dashboard":
					return RequestTypes.ProblemWithDashboard;
				// "Other" is returned only for this exact label, while any unmatched text becomes
				// Unknown.
				case "Other (describe)":
					return RequestTypes.Other;
				default:
					return RequestTypes.Unknown;
			}
		}
	}
}
