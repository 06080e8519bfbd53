// Stand-in for the legacy MongoDB driver's GridFS (not part of MongoDB.Driver 2.30.0): files are
// kept the GridFS way, in the collections <Root>.files and <Root>.chunks, through the driver.
using System;
using System.IO;
using System.Linq;
using MongoDB.Bson;

namespace MongoDB.Driver.GridFS
{
    public class MongoGridFSSettings
    {
        public string Root { get; set; } = "fs";
    }

    public class MongoGridFS
    {
        private const int ChunkSize = 255 * 1024;
        internal readonly IMongoCollection<BsonDocument> Files;
        internal readonly IMongoCollection<BsonDocument> Chunks;

        internal MongoGridFS(IMongoDatabase database, MongoGridFSSettings settings)
        {
            Files = database.GetCollection<BsonDocument>(settings.Root + ".files");
            Chunks = database.GetCollection<BsonDocument>(settings.Root + ".chunks");
        }

        public MongoGridFSFileInfo Upload(Stream stream, string remoteFileName)
        {
            var content = new MemoryStream();
            stream.CopyTo(content);
            byte[] bytes = content.ToArray();
            var id = ObjectId.GenerateNewId();
            for (int n = 0; n * ChunkSize < bytes.Length; n++)
            {
                byte[] data = bytes.Skip(n * ChunkSize).Take(ChunkSize).ToArray();
                Chunks.InsertOne(new BsonDocument { { "files_id", id }, { "n", n }, { "data", data } });
            }
            // The file document gets no md5 field, unlike the legacy GridFS, which stores an md5
            // hash by default.
            var file = new BsonDocument
            {
                { "_id", id },
                { "length", bytes.LongLength },
                { "chunkSize", ChunkSize },
                { "uploadDate", DateTime.UtcNow },
                { "filename", remoteFileName }
            };
            Files.InsertOne(file);
            return new MongoGridFSFileInfo(this, file);
        }

        /// <summary>
        /// Of several matching files the newest upload is taken; null when none matches.
        /// </summary>
        public MongoGridFSFileInfo FindOne(BsonDocument query)
        {
            var file = Files.Find(query).Sort(new BsonDocument("uploadDate", -1)).FirstOrDefault();
            return file == null ? null : new MongoGridFSFileInfo(this, file);
        }
    }

    public class MongoGridFSFileInfo
    {
        private readonly MongoGridFS gridFS;

        internal MongoGridFSFileInfo(MongoGridFS gridFS, BsonDocument file)
        {
            this.gridFS = gridFS;
            Id = file["_id"];
        }

        public BsonValue Id { get; private set; }

        public Stream OpenRead()
        {
            // All chunks are read into a writable MemoryStream at once, where the legacy OpenRead
            // returns a read-only GridFS stream.
            var content = new MemoryStream();
            foreach (var chunk in gridFS.Chunks.Find(new BsonDocument("files_id", Id)).Sort(new BsonDocument("n", 1)).ToEnumerable())
            {
                byte[] data = chunk["data"].AsByteArray;
                content.Write(data, 0, data.Length);
            }
            content.Position = 0;
            return content;
        }
    }
}
