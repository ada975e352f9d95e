using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace LORVINOR.Core.Utilities
{
    internal partial class SingleOrArrayConverter<T> : JsonConverter
    {
        /// <summary>
        /// The converter only reads JSON. Any attempt to write through it throws.
        /// </summary>
        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            throw new NotSupportedException();
            //This converter doesn't support being used to serialize objects.
        }

        public override bool CanWrite
        {
            //CanWrite returns false, which means this JsonConverter will only be used to deserialize objects.
            get { return false; }
        }
    }
}
