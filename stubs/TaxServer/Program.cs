// Stand-in for the tax organisation's e-invoice system (stubs/TaxServer): a small HTTP server on
// 127.0.0.1 that speaks the protocol of the client library stand-in (stubs/TaxCollectData). It hands
// a token to a memory id whose request is signed with the key it keeps for it (keys/<memoryId>.pub.pem),
// checks each invoice packet, answers a uid and a reference number for each, and answers an inquiry
// with SUCCESS for a packet that passed its checks and FAILED, with the reasons, for one that did not.
// What it received (each invoice as sent, with its answer) is kept in <data folder>/packets.json, so an
// inquiry after a restart still answers.
//
// Start: dotnet run --project stubs/TaxServer -- <port> <data folder>
using System.Net;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json;
using TaxCollectData.Library.Common.Utils;
using TaxCollectData.Library.Dto.Content;
using TaxCollectData.Library.Dto.Transfer;

namespace TaxServerStandIn
{
    public class Received
    {
        public string ReferenceNumber, Uid, MemoryId, Taxid, Status, Data;
        public List<string> Errors = new();
    }

    public static class Program
    {
        private static readonly Dictionary<string, string> Tokens = new();
        private static List<Received> _received = new();
        private static string _store;

        public static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 18080;
            string dataFolder = Path.GetFullPath(args.Length > 1 ? args[1] : "taxserver-data");
            Directory.CreateDirectory(dataFolder);
            _store = Path.Combine(dataFolder, "packets.json");
            if (File.Exists(_store)) _received = JsonConvert.DeserializeObject<List<Received>>(File.ReadAllText(_store));

            var listener = new HttpListener();
            listener.Prefixes.Add($"http://127.0.0.1:{port}/");
            listener.Start();
            Console.WriteLine($"Tax server stand-in listening on 127.0.0.1:{port}, data in {dataFolder}");
            while (true)
            {
                var context = listener.GetContext();
                try
                {
                    Answer(context);
                }
                catch (Exception ex)
                {
                    Reply(context, 400, ex.Message);
                }
            }
        }

        private static void Answer(HttpListenerContext context)
        {
            string path = context.Request.Url.AbsolutePath;
            string body = new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEnd();
            if (path.EndsWith("/server-information"))
            {
                Reply(context, 200, JsonConvert.SerializeObject(new { serverTime = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() }));
                return;
            }
            if (path.EndsWith("/token"))
            {
                var request = JsonConvert.DeserializeAnonymousType(body, new { memoryId = "", time = 0L, signature = "" });
                if (!Verify(request.memoryId, request.memoryId + "|" + request.time, request.signature))
                {
                    Reply(context, 401, "The token request is not signed with the key of memory id " + request.memoryId);
                    return;
                }
                string token = Guid.NewGuid().ToString("N");
                lock (Tokens) Tokens[token] = request.memoryId;
                Reply(context, 200, JsonConvert.SerializeObject(new { token }));
                return;
            }
            string auth = context.Request.Headers["Authorization"] ?? "";
            string memoryId;
            lock (Tokens)
                if (!auth.StartsWith("Bearer ") || !Tokens.TryGetValue(auth.Substring(7), out memoryId))
                {
                    Reply(context, 401, "No valid token");
                    return;
                }
            if (path.EndsWith("/invoices"))
            {
                var packets = JsonConvert.DeserializeObject<List<Packet>>(body);
                var result = packets.Select(p => Receive(p, memoryId)).ToList();
                File.WriteAllText(_store, JsonConvert.SerializeObject(_received, Formatting.Indented));
                Reply(context, 200, JsonConvert.SerializeObject(new AsyncResponseModel { Result = result }));
                return;
            }
            if (path.EndsWith("/inquiry-by-reference-id"))
            {
                var answers = JsonConvert.DeserializeObject<List<string>>(body)
                    .Select(reference => _received.FirstOrDefault(r => r.ReferenceNumber == reference && r.MemoryId == memoryId))
                    .Where(r => r != null)
                    .Select(r => new InquiryResultModel { ReferenceNumber = r.ReferenceNumber, Uid = r.Uid, Status = r.Status, Errors = r.Errors })
                    .ToList();
                Reply(context, 200, JsonConvert.SerializeObject(answers));
                return;
            }
            Reply(context, 404, "Unknown address " + path);
        }

        /// <summary>Checks one packet against what it says and what the server holds, and keeps it.</summary>
        private static PacketResponse Receive(Packet packet, string memoryId)
        {
            var r = new Received { ReferenceNumber = Guid.NewGuid().ToString(), Uid = packet.Uid, MemoryId = memoryId, Data = packet.Data };
            if (packet.MemoryId != memoryId) r.Errors.Add("The packet's memory id is not the token's");
            if (!Verify(memoryId, packet.Data, packet.Signature)) r.Errors.Add("The signature does not match the key of memory id " + memoryId);
            var invoice = JsonConvert.DeserializeObject<InvoiceDto>(packet.Data ?? "null");
            var header = invoice?.Header;
            if (header == null)
            {
                r.Errors.Add("The invoice has no header");
            }
            else
            {
                r.Taxid = header.Taxid;
                string taxid = header.Taxid ?? "";
                if (taxid.Length != 22 || !taxid.StartsWith(memoryId) || Verhoeff.CheckDigit(taxid.Substring(0, 21)) != taxid[21])
                    r.Errors.Add("The tax id " + taxid + " is not valid for memory id " + memoryId);
                if (header.Ins == 3)
                {
                    if (invoice.Body?.Count > 0 || invoice.Payments?.Count > 0)
                        r.Errors.Add("A revoke comes as a header only");
                    if (!_received.Any(x => x.Taxid == header.Irtaxid && x.MemoryId == memoryId))
                        r.Errors.Add("The revoked invoice " + header.Irtaxid + " is not held for memory id " + memoryId);
                }
                else
                {
                    if (!(invoice.Body?.Count > 0)) r.Errors.Add("The invoice has no line");
                    if (header.Inty == 1 && string.IsNullOrWhiteSpace(header.Tinb))
                        r.Errors.Add("A type-1 invoice must name the buyer's economic number (tinb)");
                }
            }
            r.Status = r.Errors.Count == 0 ? "SUCCESS" : "FAILED";
            _received.Add(r);
            return new PacketResponse { Uid = r.Uid, ReferenceNumber = r.ReferenceNumber };
        }

        private static bool Verify(string memoryId, string text, string signature)
        {
            string keyFile = Path.Combine(AppContext.BaseDirectory, "keys", memoryId + ".pub.pem");
            if (string.IsNullOrEmpty(memoryId) || !File.Exists(keyFile) || text == null || signature == null) return false;
            using var rsa = RSA.Create();
            rsa.ImportFromPem(File.ReadAllText(keyFile));
            try
            {
                return rsa.VerifyData(Encoding.UTF8.GetBytes(text), Convert.FromBase64String(signature), HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
            }
            catch (FormatException)
            {
                return false;
            }
        }

        private static void Reply(HttpListenerContext context, int status, string text)
        {
            byte[] data = Encoding.UTF8.GetBytes(text);
            context.Response.StatusCode = status;
            context.Response.ContentType = status == 200 ? "application/json" : "text/plain; charset=utf-8";
            context.Response.OutputStream.Write(data);
            context.Response.Close();
        }
    }
}
