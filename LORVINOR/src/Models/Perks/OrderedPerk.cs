/*
 * Pairs a perk with an integer position, both fixed at construction and exposed read-only, so the
 * pair cannot change afterwards.
 */
using LORVINOR.Models.DTO.GALDALIN.MobileService;

namespace LORVINOR.Models.Perks
{
    public class OrderedPerk
    {
        private readonly int _orderInternal;
        readonly BffPerk _sourceInternal;
        public OrderedPerk(int order, BffPerk source)
        {
            _orderInternal = order;
            _sourceInternal = source;
        }

        public int Order => _orderInternal;

        public BffPerk Source => _sourceInternal;
    }
}
