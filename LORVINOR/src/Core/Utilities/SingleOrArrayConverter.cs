using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace LORVINOR.Core.Utilities
{
    internal partial class SingleOrArrayConverter<T> : JsonConverter
    {
        public override bool CanConvert(Type objectType)
        {
            return objectType == typeof(System.Collections.Generic.List<T>);
        }

        /// <summary>
        /// A single value is read as a list holding it.
        /// </summary>
        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            JToken token = JToken.Load(reader);
            if (token.Type == JTokenType.Array)
            {
                return token.ToObject<System.Collections.Generic.List<T>>(serializer);
            }
            if (token.Type == JTokenType.Null)
            {
                return null;
            }
            return new System.Collections.Generic.List<T> { token.ToObject<T>(serializer) };
        }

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
