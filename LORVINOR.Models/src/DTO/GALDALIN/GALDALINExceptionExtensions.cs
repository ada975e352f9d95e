namespace LORVINOR.Models.DTO.GALDALIN
{
    public static class GALDALINExceptionExtensions
	{
		/// <summary>
		/// A failure happened on the GALDALIN Server side. 5xx status code range.
		/// </summary>
		/// <returns><c>true</c>, if GALDALIN server error status code, <c>false</c> otherwise.</returns>
		public static bool IsServerErrorStatusCode(this GALDALINException exception)
		{
			// The range is inclusive, e.g. 500 and 599 count and 600 does not.
			return exception.StatusCode >= 500 && exception.StatusCode <= 599;
		}
	}
}
