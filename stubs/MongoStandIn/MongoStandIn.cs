// Stand-in for a MongoDB server (none can be had on these machines): a small wire-protocol server
// that keeps databases, collections and indexes in memory, answers what MongoDB.Driver 2.30.0
// sends for the project's calls (handshake, MONGODB-CR authentication, find, insert,
// createIndexes, drop) and refuses every other command as MongoDB does.
// Start: mono MongoStandIn.exe <user> <password> [<database> <collection> <file.json>]
// The file holds one extended-JSON document a line, loaded into that collection at start.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using MongoDB.Bson;
using MongoDB.Bson.Serialization;

namespace MongoStandIn
{
    public class MongoStandInServer : IDisposable
    {
        private const int OpReply = 1, OpQuery = 2004, OpMsg = 2013;

        private class Collection
        {
            public readonly List<BsonDocument> Documents = new List<BsonDocument>();
            public readonly List<BsonDocument> Indexes = new List<BsonDocument> { new BsonDocument { { "v", 2 }, { "key", new BsonDocument("_id", 1) }, { "name", "_id_" } } };
        }

        private readonly Dictionary<string, Dictionary<string, Collection>> databases = new Dictionary<string, Dictionary<string, Collection>>();
        private readonly List<TcpClient> clients = new List<TcpClient>();
        private readonly string user, password;
        private readonly TcpListener listener;
        private int nextRequestId, nextConnectionId;

        public MongoStandInServer(string user, string password, string address = "127.0.0.1", int port = 27017)
        {
            this.user = user;
            this.password = password;
            listener = new TcpListener(IPAddress.Parse(address), port);
        }

        public static void Main(string[] args)
        {
            var server = new MongoStandInServer(args[0], args[1]);
            if (args.Length >= 5)
                server.Load(args[2], args[3], args[4]);
            server.Start();
            Console.WriteLine("MongoDB stand-in listening on 127.0.0.1:27017");
            Thread.Sleep(Timeout.Infinite);
        }

        public void Load(string database, string collection, string jsonFile)
        {
            foreach (string line in File.ReadAllLines(jsonFile).Where(l => l.Trim().Length > 0))
            {
                var error = Insert(GetCollection(database, collection, true), BsonDocument.Parse(line));
                if (error != null)
                    throw new InvalidDataException(error["errmsg"].AsString);
            }
        }

        public void Start()
        {
            listener.Start();
            new Thread(Accept) { IsBackground = true }.Start();
        }

        public void Dispose()
        {
            listener.Stop();
            lock (clients)
                clients.ForEach(c => c.Close());
        }

        private void Accept()
        {
            try
            {
                while (true)
                {
                    TcpClient client = listener.AcceptTcpClient();
                    lock (clients)
                        clients.Add(client);
                    new Thread(() => Serve(client)) { IsBackground = true }.Start();
                }
            }
            catch (SocketException)
            {
            }
            catch (ObjectDisposedException)
            {
            }
        }

        private void Serve(TcpClient client)
        {
            int connectionId = Interlocked.Increment(ref nextConnectionId);
            bool authenticated = false;
            string nonce = null;
            try
            {
                using (client)
                using (NetworkStream stream = client.GetStream())
                {
                    while (true)
                    {
                        byte[] header = ReadExactly(stream, 16);
                        byte[] body = header == null ? null : ReadExactly(stream, BitConverter.ToInt32(header, 0) - 16);
                        if (body == null)
                            return;
                        int requestId = BitConverter.ToInt32(header, 4);
                        int opCode = BitConverter.ToInt32(header, 12);
                        int pos = 0;
                        BsonDocument command;
                        string database;
                        bool noReply = false;
                        if (opCode == OpQuery)
                        {
                            pos = 4;
                            string collectionName = ReadCString(body, ref pos);
                            pos += 8;
                            command = ReadDocument(body, ref pos);
                            if (command.Contains("$query"))
                                command = command["$query"].AsBsonDocument;
                            database = collectionName.Substring(0, collectionName.IndexOf('.'));
                        }
                        else if (opCode == OpMsg)
                        {
                            uint flags = BitConverter.ToUInt32(body, 0);
                            noReply = (flags & 2) != 0;
                            // When flag bit 0 is set, the trailing four-byte CRC-32C checksum is
                            // only cut off here and never checked. A MongoDB server verifies a
                            // present checksum and rejects the message when it does not match.
                            int end = body.Length - ((flags & 1) != 0 ? 4 : 0);
                            pos = 4;
                            command = null;
                            var sequences = new List<Tuple<string, BsonArray>>();
                            while (pos < end)
                            {
                                if (body[pos++] == 0)
                                {
                                    command = ReadDocument(body, ref pos);
                                    continue;
                                }
                                int sectionEnd = pos + BitConverter.ToInt32(body, pos);
                                pos += 4;
                                var sequence = Tuple.Create(ReadCString(body, ref pos), new BsonArray());
                                while (pos < sectionEnd)
                                    sequence.Item2.Add(ReadDocument(body, ref pos));
                                sequences.Add(sequence);
                            }
                            foreach (var sequence in sequences)
                                command[sequence.Item1] = sequence.Item2;
                            database = command.GetValue("$db", "admin").AsString;
                        }
                        else
                        {
                            return;
                        }

                        BsonDocument reply = Run(command, database, connectionId, ref authenticated, ref nonce);
                        if (noReply)
                            continue;
                        byte[] replyBytes = reply.ToBson();
                        var message = new MemoryStream();
                        var writer = new BinaryWriter(message);
                        writer.Write(0);
                        writer.Write(Interlocked.Increment(ref nextRequestId));
                        writer.Write(requestId);
                        if (opCode == OpQuery)
                        {
                            writer.Write(OpReply);
                            writer.Write(0);
                            writer.Write(0L);
                            writer.Write(0);
                            writer.Write(1);
                        }
                        else
                        {
                            writer.Write(OpMsg);
                            writer.Write(0);
                            writer.Write((byte)0);
                        }
                        writer.Write(replyBytes);
                        writer.Seek(0, SeekOrigin.Begin);
                        writer.Write((int)message.Length);
                        stream.Write(message.ToArray(), 0, (int)message.Length);
                    }
                }
            }
            catch (IOException)
            {
            }
            catch (ObjectDisposedException)
            {
            }
            finally
            {
                lock (clients)
                    clients.Remove(client);
            }
        }

        private BsonDocument Run(BsonDocument command, string database, int connectionId, ref bool authenticated, ref string nonce)
        {
            string name = command.ElementCount > 0 ? command.GetElement(0).Name : "";
            switch (name)
            {
                case "isMaster":
                case "ismaster":
                case "hello":
                    return new BsonDocument
                    {
                        { name == "hello" ? "isWritablePrimary" : "ismaster", true },
                        { "helloOk", true },
                        { "maxBsonObjectSize", 16 * 1024 * 1024 },
                        { "maxMessageSizeBytes", 48000000 },
                        { "maxWriteBatchSize", 100000 },
                        { "localTime", DateTime.UtcNow },
                        { "connectionId", connectionId },
                        { "minWireVersion", 0 },
                        { "maxWireVersion", 17 },
                        { "readOnly", false },
                        { "ok", 1.0 }
                    };
                case "getnonce":
                    nonce = Guid.NewGuid().ToString("N").Substring(0, 16);
                    return new BsonDocument { { "nonce", nonce }, { "ok", 1.0 } };
                case "authenticate":
                    string expectedKey = Md5Hex(nonce + user + Md5Hex(user + ":mongo:" + password));
                    authenticated = nonce != null && command.GetValue("user", "").AsString == user && command.GetValue("key", "").AsString == expectedKey;
                    nonce = null;
                    if (!authenticated)
                        return Error(18, "AuthenticationFailed", "auth failed");
                    return new BsonDocument { { "dbname", database }, { "user", user }, { "ok", 1.0 } };
            }
            if (!authenticated && (name == "find" || name == "insert" || name == "createIndexes" || name == "drop"))
                return Error(13, "Unauthorized", $"command {name} requires authentication");
            lock (databases)
            {
                string collectionName = command.GetValue(0).ToString();
                switch (name)
                {
                    case "find":
                        return Find(command, database, collectionName);
                    case "insert":
                        Collection target = GetCollection(database, collectionName, true);
                        int inserted = 0;
                        // Insertion stops at the first duplicate key, whatever the command's
                        // ordered field says. MongoDB stops only for ordered inserts; with ordered
                        // set to false it goes on with the remaining documents and reports every
                        // write error.
                        foreach (BsonDocument document in command["documents"].AsBsonArray)
                        {
                            BsonDocument writeError = Insert(target, document);
                            if (writeError != null)
                            {
                                writeError["index"] = inserted;
                                return new BsonDocument { { "n", inserted }, { "writeErrors", new BsonArray { writeError } }, { "ok", 1.0 } };
                            }
                            inserted++;
                        }
                        return new BsonDocument { { "n", inserted }, { "ok", 1.0 } };
                    case "createIndexes":
                        bool created = GetCollection(database, collectionName, false) == null;
                        Collection indexed = GetCollection(database, collectionName, true);
                        int before = indexed.Indexes.Count;
                        foreach (BsonDocument index in command["indexes"].AsBsonArray)
                        {
                            // An index whose name already exists is skipped without comparing its
                            // key or options. MongoDB answers a same-named index with a different
                            // specification with an error.
                            if (indexed.Indexes.Any(i => i["name"] == index["name"]))
                                continue;
                            if (index.GetValue("unique", false).ToBoolean() && indexed.Documents.GroupBy(d => IndexKey(index, d)).Any(g => g.Count() > 1))
                                return Error(11000, "DuplicateKey", $"E11000 duplicate key error collection: {database}.{collectionName} index: {index["name"]}");
                            indexed.Indexes.Add(index);
                        }
                        return new BsonDocument { { "createdCollectionAutomatically", created }, { "numIndexesBefore", before }, { "numIndexesAfter", indexed.Indexes.Count }, { "ok", 1.0 } };
                    case "drop":
                        Collection dropped = GetCollection(database, collectionName, false);
                        if (dropped == null)
                            return Error(26, "NamespaceNotFound", "ns not found");
                        databases[database].Remove(collectionName);
                        return new BsonDocument { { "nIndexesWas", dropped.Indexes.Count }, { "ns", database + "." + collectionName }, { "ok", 1.0 } };
                }
            }
            return Error(59, "CommandNotFound", $"no such command: '{name}'");
        }

        private BsonDocument Find(BsonDocument command, string database, string collectionName)
        {
            Collection collection = GetCollection(database, collectionName, false);
            IEnumerable<BsonDocument> found = collection == null ? Enumerable.Empty<BsonDocument>() : collection.Documents.Where(d => Matches(d, command.GetValue("filter", new BsonDocument()).AsBsonDocument));
            if (command.Contains("sort"))
            {
                BsonDocument sort = command["sort"].AsBsonDocument;
                var list = found.ToList();
                list.Sort((a, b) =>
                {
                    foreach (BsonElement key in sort)
                    {
                        int order = GetPath(a, key.Name).CompareTo(GetPath(b, key.Name)) * (key.Value.ToInt32() < 0 ? -1 : 1);
                        if (order != 0)
                            return order;
                    }
                    return 0;
                });
                found = list;
            }
            found = found.Skip(command.GetValue("skip", 0).ToInt32());
            int limit = Math.Abs(command.GetValue("limit", 0).ToInt32());
            if (limit > 0)
                found = found.Take(limit);
            BsonDocument projection = command.GetValue("projection", new BsonDocument()).AsBsonDocument;
            // All matches go back in the first batch with cursor id 0, so a driver never sends
            // getMore. By default MongoDB returns at most 101 documents in the first batch and
            // keeps the cursor open for the rest.
            var batch = new BsonArray(found.Select(d => Project(d, projection)));
            return new BsonDocument
            {
                { "cursor", new BsonDocument { { "firstBatch", batch }, { "id", 0L }, { "ns", database + "." + collectionName } } },
                { "ok", 1.0 }
            };
        }

        private static BsonDocument Project(BsonDocument document, BsonDocument projection)
        {
            bool including = projection.Any(e => e.Name != "_id" && e.Value.ToBoolean());
            var result = new BsonDocument();
            foreach (BsonElement element in document)
            {
                bool listed = projection.Contains(element.Name);
                // Projection compares only top-level field names, so a dotted path such as a.b
                // never matches a field here, while MongoDB applies it to the embedded field.
                bool keep = element.Name == "_id" ? !listed || projection["_id"].ToBoolean() : including ? listed : !listed;
                if (keep)
                    result.Add(element.Name, element.Value.DeepClone());
            }
            return result;
        }

        private static bool Matches(BsonDocument document, BsonDocument filter)
        {
            foreach (BsonElement condition in filter)
            {
                BsonValue expected = condition.Value;
                // Each filter value is compared for equality, and $eq is the only operator
                // understood. A document holding another operator such as $gt is compared as a
                // literal value, and a scalar is not matched against the elements of an array
                // field, while MongoDB does both.
                if (expected.IsBsonDocument && expected.AsBsonDocument.Contains("$eq"))
                    expected = expected["$eq"];
                BsonValue actual = GetPath(document, condition.Name);
                if (!(actual.Equals(expected) || actual.IsNumeric && expected.IsNumeric && actual.ToDouble() == expected.ToDouble()))
                    return false;
            }
            return true;
        }

        private static BsonValue GetPath(BsonDocument document, string path)
        {
            BsonValue value = document;
            // A path step into an array yields null here, while MongoDB looks through the array's
            // elements for the rest of the path.
            foreach (string part in path.Split('.'))
                value = value.IsBsonDocument ? value.AsBsonDocument.GetValue(part, BsonNull.Value) : BsonNull.Value;
            return value;
        }

        private static string IndexKey(BsonDocument index, BsonDocument document)
        {
            return new BsonArray(index["key"].AsBsonDocument.Select(k => GetPath(document, k.Name))).ToJson();
        }

        /// <summary>
        /// Returns the write error of a duplicate key in a unique index, or null once stored.
        /// </summary>
        private static BsonDocument Insert(Collection collection, BsonDocument document)
        {
            if (!document.Contains("_id"))
                document.InsertAt(0, new BsonElement("_id", ObjectId.GenerateNewId()));
            foreach (BsonDocument index in collection.Indexes.Where(i => i["name"] == "_id_" || i.GetValue("unique", false).ToBoolean()))
            {
                string key = IndexKey(index, document);
                if (collection.Documents.Any(d => IndexKey(index, d) == key))
                    return new BsonDocument { { "code", 11000 }, { "errmsg", $"E11000 duplicate key error index: {index["name"]} dup key: {key}" } };
            }
            collection.Documents.Add(document);
            return null;
        }

        private Collection GetCollection(string database, string name, bool create)
        {
            if (!databases.TryGetValue(database, out var collections))
            {
                if (!create)
                    return null;
                databases[database] = collections = new Dictionary<string, Collection>();
            }
            if (!collections.TryGetValue(name, out var collection) && create)
                collections[name] = collection = new Collection();
            return collection;
        }

        private static BsonDocument Error(int code, string codeName, string message)
        {
            return new BsonDocument { { "ok", 0.0 }, { "errmsg", message }, { "code", code }, { "codeName", codeName } };
        }

        private static string Md5Hex(string text)
        {
            using (MD5 md5 = MD5.Create())
                return string.Concat(md5.ComputeHash(Encoding.UTF8.GetBytes(text)).Select(b => b.ToString("x2")));
        }

        private static byte[] ReadExactly(Stream stream, int count)
        {
            var buffer = new byte[count];
            for (int read = 0, n; read < count; read += n)
                if ((n = stream.Read(buffer, read, count - read)) == 0)
                    return null;
            return buffer;
        }

        private static string ReadCString(byte[] buffer, ref int pos)
        {
            int end = Array.IndexOf(buffer, (byte)0, pos);
            string text = Encoding.UTF8.GetString(buffer, pos, end - pos);
            pos = end + 1;
            return text;
        }

        private static BsonDocument ReadDocument(byte[] buffer, ref int pos)
        {
            int length = BitConverter.ToInt32(buffer, pos);
            BsonDocument document = BsonSerializer.Deserialize<BsonDocument>(new MemoryStream(buffer, pos, length));
            pos += length;
            return document;
        }
    }
}
