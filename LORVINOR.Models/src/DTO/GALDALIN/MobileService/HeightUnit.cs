using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;
using LORVINOR.Utilities;
namespace LORVINOR.Models.DTO.GALDALIN.MobileService
{
    /// <summary>Height unit.</summary>
    [JsonConverter(typeof(DefaultEnumConverter))]
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.4.4.0 (Newtonsoft.Json v12.0.0.0)")]
    public enum HeightUnit
    {
        [EnumMember(Value = @"INCHES")]
        INCHES = 0,
        [EnumMember(Value = @"CENTIMETERS")]
        CENTIMETERS = 1,
    }
}
