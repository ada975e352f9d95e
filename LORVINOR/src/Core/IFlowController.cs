/*
 * Handles a link intent and reports whether links should be blocked.
 */
using System.Threading.Tasks;

namespace LORVINOR.Core
{
    public interface IFlowController
    {
        Task<bool> HandleLink(LinkIntent data);

        bool BlockLink();
    }
}
