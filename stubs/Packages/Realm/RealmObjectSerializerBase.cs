// Stand-in for the Realm package (Realms.Serialization): the BSON serializer base that stored classes derive
// from; it walks a BSON document and hands each field to the derived class.
using System;
using MongoDB.Bson;
using MongoDB.Bson.IO;
using MongoDB.Bson.Serialization;
using MongoDB.Bson.Serialization.Serializers;

namespace Realms.Serialization
{
    public abstract class RealmObjectSerializerBase<T> : SerializerBase<T>
    {
        public abstract string SchemaName { get; }

        protected abstract void SerializeValue(BsonSerializationContext context, BsonSerializationArgs args, T value);

        protected abstract void ReadValue(T instance, string name, BsonDeserializationContext context);

        protected abstract void ReadArrayElement(T instance, string name, BsonDeserializationContext context);

        protected abstract void ReadDocumentField(T instance, string name, string fieldName, BsonDeserializationContext context);

        public override void Serialize(BsonSerializationContext context, BsonSerializationArgs args, T value)
        {
            if (value == null)
            {
                context.Writer.WriteNull();
                return;
            }
            context.Writer.WriteStartDocument();
            SerializeValue(context, args, value);
            context.Writer.WriteEndDocument();
        }

        public override T Deserialize(BsonDeserializationContext context, BsonDeserializationArgs args)
        {
            var reader = context.Reader;
            if (reader.CurrentBsonType == BsonType.Null)
            {
                reader.ReadNull();
                return default(T);
            }
            var instance = Activator.CreateInstance<T>();
            reader.ReadStartDocument();
            while (reader.ReadBsonType() != BsonType.EndOfDocument)
            {
                var name = reader.ReadName();
                if (reader.CurrentBsonType == BsonType.Array)
                {
                    reader.ReadStartArray();
                    while (reader.ReadBsonType() != BsonType.EndOfDocument)
                        ReadArrayElement(instance, name, context);
                    reader.ReadEndArray();
                }
                else if (reader.CurrentBsonType == BsonType.Document)
                {
                    reader.ReadStartDocument();
                    while (reader.ReadBsonType() != BsonType.EndOfDocument)
                        ReadDocumentField(instance, name, reader.ReadName(), context);
                    reader.ReadEndDocument();
                }
                else
                {
                    ReadValue(instance, name, context);
                }
            }
            reader.ReadEndDocument();
            return instance;
        }
    }
}
