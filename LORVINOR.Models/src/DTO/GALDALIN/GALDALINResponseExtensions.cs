namespace LORVINOR.Models.DTO.GALDALIN
{
	public static class GALDALINResponseExtensions
	{
		/// <summary>
		/// The request is suceeded.
		/// </summary>
		/// <returns><c>true</c>, if success status code, <c>false</c> otherwise.</returns>
		public static bool IsSuccessStatusCode(this GALDALINResponse response)
		{
			// The range is inclusive, 200 through 299, so redirects do not count as success.
			return response.StatusCode >= 200 && response.StatusCode <= 299;
		}
	}
}
