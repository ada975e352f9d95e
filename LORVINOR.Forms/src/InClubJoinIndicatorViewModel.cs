/*
 * View model that, once at construction, stores the helper's IsJoinFlowExecuted result as text for
 * binding.
 */
using System;
using LORVINOR.Core;
using Xamarin.Forms;

namespace LORVINOR.Forms
{
	public class InClubJoinIndicatorViewModel : ViewModelBase
	{
		private string _isInClubJoinExecuted;
		public string IsInClubJoinExecuted
		{
			get => _isInClubJoinExecuted;
			set
			{
				// Ordinal comparison skips SetProperty when the text is unchanged, including null
				// to null.
				if (string.Equals(_isInClubJoinExecuted, value, StringComparison.Ordinal))
					return;

				SetProperty(ref _isInClubJoinExecuted, value, nameof(IsInClubJoinExecuted));
			}
		}

		public InClubJoinIndicatorViewModel(ContentPageBase page, IInClubJoinHelper inClubJoin) : base(page)
		{
			IsInClubJoinExecuted = inClubJoin.IsJoinFlowExecuted().ToString();
		}
	}
}
