/*
 * Supplies the host names for the base and CDE service URLs.
 */
namespace LORVINOR.Core
{
    public interface IHostService
    {
		string GetBaseUlrHost();

	    string GetCdeHostUlr();
    }
}
