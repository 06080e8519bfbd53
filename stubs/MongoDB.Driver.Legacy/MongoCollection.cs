// Stand-in for the legacy MongoDB driver API (the mongocsharpdriver package is not served here):
// only the members that src/ calls, each handing on to MongoDB.Driver 2.30.0.
using System.Collections;
using System.Collections.Generic;
using MongoDB.Bson;
using MongoDB.Driver.Builders;

namespace MongoDB.Driver
{
    public class MongoCollection<TDefaultDocument>
    {
        private readonly IMongoDatabase database;
        private readonly string name;

        internal MongoCollection(IMongoDatabase database, string name)
        {
            this.database = database;
            this.name = name;
        }

        public void Drop()
        {
            database.DropCollection(name);
        }

        public void CreateIndex(BsonDocument keys, IndexOptionsBuilder options)
        {
            var indexOptions = new CreateIndexOptions { Name = options.Name, Unique = options.Unique };
            database.GetCollection<BsonDocument>(name).Indexes.CreateOne(new CreateIndexModel<BsonDocument>(keys, indexOptions));
        }

        /// <summary>
        /// Returns nothing here, where the legacy Insert returns a WriteConcernResult.
        /// </summary>
        public void Insert<TNominalType>(TNominalType document)
        {
            database.GetCollection<TNominalType>(name).InsertOne(document);
        }

        public MongoCursor<TDefaultDocument> FindAll()
        {
            return Find(new BsonDocument());
        }

        public TDefaultDocument FindOne(BsonDocument query)
        {
            return database.GetCollection<TDefaultDocument>(name).Find(query).FirstOrDefault();
        }

        public MongoCursor<TDefaultDocument> Find(BsonDocument query)
        {
            return new MongoCursor<TDefaultDocument>(database.GetCollection<TDefaultDocument>(name), query);
        }
    }

    /// <summary>
    /// The query runs each time the cursor is enumerated.
    /// </summary>
    public class MongoCursor<TDocument> : IEnumerable<TDocument>
    {
        private readonly IMongoCollection<TDocument> collection;
        private readonly BsonDocument query;
        private BsonDocument fields;

        internal MongoCursor(IMongoCollection<TDocument> collection, BsonDocument query)
        {
            this.collection = collection;
            this.query = query;
        }

        /// <summary>
        /// The legacy cursor throws here once it has been enumerated; this one accepts fields at
        /// any time and uses them from the next enumeration.
        /// </summary>
        public MongoCursor<TDocument> SetFields(BsonDocument fields)
        {
            this.fields = fields;
            return this;
        }

        public IEnumerator<TDocument> GetEnumerator()
        {
            var options = new FindOptions<TDocument> { Projection = fields };
            return collection.FindSync(query, options).ToEnumerable().GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
