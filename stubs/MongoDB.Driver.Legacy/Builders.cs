// Stand-in for the legacy MongoDB driver API (the mongocsharpdriver package is not served here):
// the builders that src/ calls, giving the documents that MongoDB.Driver 2.30.0 takes.
using MongoDB.Bson;

namespace MongoDB.Driver.Builders
{
    public static class Query
    {
        public static BsonDocument EQ(string name, BsonValue value)
        {
            return new BsonDocument(name, value);
        }
    }

    public static class IndexKeys
    {
        public static BsonDocument Ascending(params string[] names)
        {
            var keys = new BsonDocument();
            foreach (var name in names)
                keys.Add(name, 1);
            return keys;
        }
    }

    public static class IndexOptions
    {
        public static IndexOptionsBuilder SetName(string name)
        {
            return new IndexOptionsBuilder().SetName(name);
        }
    }

    /// <summary>
    /// The legacy builder also offers other index options, such as sparse; this one carries only
    /// the name and uniqueness.
    /// </summary>
    public class IndexOptionsBuilder
    {
        public string Name { get; private set; }
        public bool Unique { get; private set; }

        public IndexOptionsBuilder SetName(string name)
        {
            Name = name;
            return this;
        }

        public IndexOptionsBuilder SetUnique(bool value)
        {
            Unique = value;
            return this;
        }
    }

    public static class Fields
    {
        public static BsonDocument Exclude(params string[] names)
        {
            var fields = new BsonDocument();
            foreach (var name in names)
                fields.Add(name, 0);
            return fields;
        }
    }
}
