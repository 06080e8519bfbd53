/*
 * Tests MongoDataLayer<T> against the MongoDB server that the shared StandIn fixture starts.
 * Documents are stored in a collection named after the type, and a constructor flag empties that
 * collection. CreateIndex can make an index unique. Files are stored and then fetched by name. A
 * layer built with no arguments reads its server and database from the registry that
 * StandIn.Settings writes, so that call must come first.
 */
using System.IO;
using System.Linq;
using MongoDB.Bson;
using MongoDB.Driver;
using MongoStandIn;
using OutLookEMail2OSS.Core;
using OutLookEMail2OSS.Models;
using Xunit;

namespace OutLookEMail2OSS.Tests
{
    /// <summary>
    /// Every test class that touches the shared server or registry joins this xunit collection, so
    /// they share one fixture and never run in parallel.
    /// </summary>
    [Collection("StandIn")]
    public class MongoDataLayerTests
    {
        [Fact]
        public void DocumentsGoToTheCollectionNamedAfterTheTypeAndDropEmptiesIt()
        {
            using (var layer = new MongoDataLayer<DeviceModel>(StandIn.Server, "DataLayer", true))
            {
                layer.Add(new BsonDocument("Name", "Scanner"));
                layer.Add(new BsonDocument("Name", "Drucker"));

                // This assertion depends on FindAll returning documents in insertion order.
                Assert.Equal(new[] { "Scanner", "Drucker" }, layer.Collection.FindAll().Select(d => d.Name));
                // The untyped lookup by the literal name "DeviceModels" shows that the collection
                // name comes from the type name plus "s".
                Assert.Equal(2, layer.database.GetCollection<BsonDocument>("DeviceModels").FindAll().Count());

                // A second layer on the same type with the flag set empties the collection that
                // layer also uses, yet layer keeps working afterwards.
                using (var other = new MongoDataLayer<DeviceModel>(StandIn.Server, "DataLayer", true))
                {
                    Assert.Empty(other.Collection.FindAll());
                }
                layer.Add(new BsonDocument("Name", "Kamera"));
                Assert.Equal("Kamera", layer.Collection.FindAll().Single().Name);
            }
        }

        [Fact]
        public void UniqueIndexRefusesADuplicate()
        {
            using (var layer = new MongoDataLayer<DeviceModel>(StandIn.Server, "DataLayer", true))
            {
                // The third argument makes the index unique.
                layer.CreateIndex("Name", "NameIndex", true);
                layer.Add(new BsonDocument("Name", "Scanner"));

                // ThrowsAny accepts any subclass of MongoException, and the next line checks that
                // the refused insert stored nothing.
                Assert.ThrowsAny<MongoException>(() => layer.Add(new BsonDocument("Name", "Scanner")));
                Assert.Single(layer.Collection.FindAll());
            }
            using (var layer = new MongoDataLayer<DeviceModel>(StandIn.Server, "DataLayer", true))
            {
                // Without the unique flag, the same name can be stored twice.
                layer.CreateIndex("Name", "NameIndex");
                layer.Add(new BsonDocument("Name", "Scanner"));
                layer.Add(new BsonDocument("Name", "Scanner"));
                Assert.Equal(2, layer.Collection.FindAll().Count());
            }
        }

        [Fact]
        public void FilesAreFoundByNameThroughTheRegistrySettings()
        {
            StandIn.Settings();
            // Builds 307200 bytes (300 × 1024) that cycle through 0 to 250, so a block copied to
            // the wrong offset would change the content.
            byte[] content = Enumerable.Range(0, 300 * 1024).Select(i => (byte)(i % 251)).ToArray();
            ObjectId id;
            using (var layer = new MongoDataLayer<BO_DataFile>(StandIn.Server, StandIn.Database))
            {
                id = layer.AddFile(new MemoryStream(content), "rechnung.pdf");
            }
            // This layer gets server and database from the registry values written at the start of
            // the test.
            using (var layer = new MongoDataLayer<BO_DataFile>())
            {
                var copy = new MemoryStream();
                layer.GetFile("rechnung.pdf").CopyTo(copy);

                Assert.Equal(content, copy.ToArray());
                Assert.NotEqual(ObjectId.Empty, id);
                // An unknown file name gives null rather than an exception.
                Assert.Null(layer.GetFile("unbekannt.pdf"));
            }
        }

        [Fact]
        public void RefusedCredentialEndsInAMongoException()
        {
            // Starts a second server on another loopback address that accepts a different password
            // from the one used by the fixture.
            using (var other = new MongoStandInServer("<MONGO_USER>", "another password", "127.0.0.2"))
            {
                other.Start();
                StandIn.Settings(servername: "127.0.0.2");
                try
                {
                    using (var layer = new MongoDataLayer<DeviceModel>())
                    {
                        // ToList forces the query to run; FindAll alone only builds a cursor, so
                        // no login would be attempted without it.
                        Assert.ThrowsAny<MongoAuthenticationException>(() => layer.Collection.FindAll().ToList());
                    }
                }
                finally
                {
                    // Restores the default server in the registry so that later tests in the
                    // collection do not connect to 127.0.0.2.
                    StandIn.Settings();
                }
            }
        }
    }
}
