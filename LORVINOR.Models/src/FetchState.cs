namespace LORVINOR.Models
{
	/// <summary>
	/// Describes whether the caching service should normally determine if the cached data is valid (returning
	/// it if the data hasn't yet expired), or whether it should ignore the expiration and return the data.
	/// </summary>
	public enum FetchState
	{
		/// <summary>
		/// Fetch the cached data normally, e.g. with respect for expiration.
		/// </summary>
		Normal,

		/// <summary>
		/// Fetch the cached data ignoring expiration. 
		/// </summary>
		Force,

		/// <summary>
		/// A remote config fetch brought new values.
		/// </summary>
		New,

		RemoteConfigFetching,

		RefreshFinished,

		NotNeeded,

		SUCCESSFUL = New
	}
}
