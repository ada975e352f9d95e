/*
 * Wraps a single full address string for the place interface.
 */
using LORVINOR.DTO;

namespace LORVINOR.Models
{
    public class MapboxPlace : IPlace
    {
        public string FullAddress { get; set; }
    }
}
