/*
 * Wraps one MongoDB database reached through the legacy MongoServer API: each instance opens a
 * server connection, binds a typed collection derived from T, and attaches a GridFS bucket for
 * file contents. The first constructor takes explicit server and database names and can empty the
 * collection first; the parameterless one reads both names from the OSS32Bridge registry subkey
 * through RegistryHelper and never drops anything. Documents go in through Add, files through
 * AddFile and come back out through GetFile. Dispose disconnects the server object, so instances
 * belong in a using block or need an explicit Dispose call.
 */
using System;
using MongoDB.Driver;
using MongoDB.Bson;
using MongoDB.Driver.Builders;
using MongoDB.Driver.GridFS;
using System.IO;

namespace OutLookEMail2OSS.Core
{
    public class MongoDataLayer<T> : IDisposable where T : class
    {
        public MongoDatabase database;
        public MongoCollection<T> Collection { get; private set; }

        private MongoServer mongoServer;
        private readonly MongoGridFS gridFs;

        private bool disposed = false;

        public MongoDataLayer(string servername, string mongodbname, bool dropbeforecreate = false)
        {
            MongoCredential credential;
            string dbname;

            // Credentials are checked against the admin database with the MONGODB-CR mechanism,
            // whatever database dbname names.
            credential = MongoCredential.CreateMongoCRCredential("admin", "<MONGO_USER>", "<MONGO_PASSWORD>");
            dbname = mongodbname;

            mongoServer = new MongoClient(new MongoClientSettings
            {
                Credentials = new[] { credential },
                Server = new MongoServerAddress(servername)
            }).GetServer();

            database = mongoServer.GetDatabase(dbname);

            // The collection name is the type name plus "s": for T = DeviceModel the collection is
            // "DeviceModels".
            Collection = database.GetCollection<T>(typeof(T).Name + "s");
            if (dropbeforecreate)
            {
                // Dropping removes every document and index in that collection, so any CreateIndex
                // call has to come after construction for the index to survive.
                Collection.Drop();
            }

            MongoGridFSSettings gridFSSettings = new MongoGridFSSettings();
            // GridFS keeps its data under this root, in the BODataFile_FS.files and
            // BODataFile_FS.chunks collections, shared by every T that uses this class against the
            // same database.
            gridFSSettings.Root = "BODataFile_FS";
            gridFs = database.GetGridFS(gridFSSettings);
        }

        public MongoDataLayer()
        {
            // When the registry subkey is missing these return an empty string, and when the value
            // is absent they return null; either one is passed on to MongoServerAddress as it is.
            string servername = RegistryHelper.GetOSSServerName("OSS32Bridge");
            string mongodbname = RegistryHelper.GetOSSDatabaseName("OSS32Bridge");
            MongoCredential credential;
            string dbname;

            credential = MongoCredential.CreateMongoCRCredential("admin", "<MONGO_USER>", "<MONGO_PASSWORD>");
            dbname = mongodbname;

            mongoServer = new MongoClient(new MongoClientSettings
            {
                Credentials = new[] { credential },
                Server = new MongoServerAddress(servername)
            }).GetServer();

            database = mongoServer.GetDatabase(dbname);

            Collection = database.GetCollection<T>(typeof(T).Name + "s");

            MongoGridFSSettings gridFSSettings = new MongoGridFSSettings();
            gridFSSettings.Root = "BODataFile_FS";
            gridFs = database.GetGridFS(gridFSSettings);
        }

        public void CreateIndex(string fieldname, string indexname, bool unique = false)
        {
            // Builds a single-field ascending index; unique true makes MongoDB reject later
            // inserts that repeat a value in that field.
            var key = IndexKeys.Ascending(fieldname);
            var ops = IndexOptions.SetName(indexname).SetUnique(unique);
            Collection.CreateIndex(key, ops);
        }

        public void Add(BsonDocument doc)
        {
            // Inserts the raw document into T's collection without checking it against T's shape.
            Collection.Insert(doc);
        }

        public ObjectId AddFile(Stream fileStream, string fileName)
        {
            // Upload streams the data in from the stream's current position; the id of the stored
            // file is cast to ObjectId and would throw if it were any other BSON type.
            return (ObjectId)gridFs.Upload(fileStream, fileName).Id;
        }

        public Stream GetFile(string filename)
        {
            // Matches the exact stored filename; a single match is returned even if several
            // uploads share that name.
            var file = gridFs.FindOne(Query.EQ("filename", filename));
            if (file == null)
            {
                return null;
            }
            // The caller owns the returned stream and must close it; a null return means no file
            // with that name exists in the bucket.
            return file.OpenRead();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // The flag makes a second Dispose call do nothing; only the first call with disposing
            // true reaches Disconnect.
            if (!this.disposed)
            {
                if (disposing)
                {
                    if (mongoServer != null)
                    {
                        mongoServer.Disconnect();
                    }
                }
            }
            this.disposed = true;
        }
    }
}
