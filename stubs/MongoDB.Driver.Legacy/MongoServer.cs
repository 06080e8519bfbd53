// Stand-in for the legacy MongoDB driver API (the mongocsharpdriver package is not served here):
// only the members that src/ calls, each handing on to MongoDB.Driver 2.30.0.
using System.Collections.Generic;
using MongoDB.Driver.Core.Clusters;
using MongoDB.Driver.GridFS;

namespace MongoDB.Driver
{
    public static class MongoClientExtensions
    {
        public static MongoServer GetServer(this MongoClient client)
        {
            return new MongoServer(client);
        }
    }

    /// <summary>
    /// Clients with the same settings share one cluster; it is closed when the last server on it
    /// disconnects, so one Disconnect does not break another open server.
    /// </summary>
    public class MongoServer
    {
        private static readonly Dictionary<ICluster, int> openServers = new Dictionary<ICluster, int>();
        private readonly MongoClient client;
        private bool connected = true;

        internal MongoServer(MongoClient client)
        {
            this.client = client;
            lock (openServers)
            {
                openServers.TryGetValue(client.Cluster, out int count);
                openServers[client.Cluster] = count + 1;
            }
        }

        public MongoDatabase GetDatabase(string databaseName)
        {
            return new MongoDatabase(client.GetDatabase(databaseName));
        }

        public void Disconnect()
        {
            lock (openServers)
            {
                if (!connected)
                    return;
                connected = false;
                if (--openServers[client.Cluster] > 0)
                    return;
                openServers.Remove(client.Cluster);
            }
            ClusterRegistry.Instance.UnregisterAndDisposeCluster(client.Cluster);
        }
    }

    public class MongoDatabase
    {
        private readonly IMongoDatabase database;

        internal MongoDatabase(IMongoDatabase database)
        {
            this.database = database;
        }

        public MongoCollection<TDefaultDocument> GetCollection<TDefaultDocument>(string collectionName)
        {
            return new MongoCollection<TDefaultDocument>(database, collectionName);
        }

        public MongoGridFS GetGridFS(MongoGridFSSettings gridFSSettings)
        {
            return new MongoGridFS(database, gridFSSettings);
        }
    }
}
