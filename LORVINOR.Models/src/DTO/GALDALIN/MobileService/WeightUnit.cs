using Newtonsoft.Json;
using System.Runtime.Serialization;
using LORVINOR.Utilities;
namespace LORVINOR.Models.DTO.GALDALIN.MobileService
{
    /// <summary>Weight unit (named by Weight.Unit and FitnessProfileExtension; no file held it).</summary>
    [JsonConverter(typeof(DefaultEnumConverter))]
    public enum WeightUnit
    {
        [EnumMember(Value = @"POUNDS")]
        POUNDS = 0,
        [EnumMember(Value = @"KILOGRAMS")]
        KILOGRAMS = 1,
    }
}
