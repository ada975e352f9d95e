using LORVINOR.Models.DTO.GALDALIN.MobileService;

namespace LORVINOR.Core
{
    /// <summary>
	/// Interface that will hold all data from new endpoints.
	/// </summary>
	public interface ILegacyServices
    {

        /// <summary>
        /// Looks up the fine print that matches the code in the offer response.
        /// </summary>
        string GetFinePrintForCode(GALDALINServicesResponse<BffSingleOffer> offer, string code);
    }
}
