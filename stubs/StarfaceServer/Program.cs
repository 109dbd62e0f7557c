// Stand-in for a STARFACE PBX (not available here), for the UCI replacement in stubs/StarfaceUci.
// Usage: StarfaceServer <port> <login> <password> [<queue id>=<queue name> ...]
// It listens on 127.0.0.1 only, accepts that one login, answers getQueueSettings with the queues
// given, prints each placeCallWithPhone and hangupCall, and sends every client the events typed on
// standard input, fields separated by '|':
//   call|state|id|callerNumber|callerName|calledNumber|calledName|groupId|peerName,peerName
//   callid|oldId|newId
//   queuecall|state|callId|queueAccountId|callerNumber|callerName
//   queuecallid|oldId|newId
// It stamps each event with the current time (a queue call with its arrival and connection times).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading;

namespace StarfaceServer
{
    internal static class Program
    {
        private static readonly string[] States = { "RINGING", "RINGBACK", "OUTGOING", "CONNECTED", "CONSULT", "HANGUP" };
        private static readonly List<StreamWriter> clients = new List<StreamWriter>();
        private static readonly Dictionary<string, long> queueCallArrivals = new Dictionary<string, long>();
        private static readonly Dictionary<string, long> queueCallConnections = new Dictionary<string, long>();
        private static string login, secret, queues;
        private static int placedCalls;

        private static int Main(string[] args)
        {
            if (args.Length < 3)
            {
                Console.Error.WriteLine("Usage: StarfaceServer <port> <login> <password> [<queue id>=<queue name> ...]");
                return 2;
            }
            login = args[1];
            secret = Secret(args[1], args[2]);
            queues = string.Join(",", args.Skip(3));
            var listener = new TcpListener(IPAddress.Loopback, int.Parse(args[0]));
            listener.Start();
            new Thread(() => Accept(listener)) { IsBackground = true }.Start();
            Console.WriteLine("STARFACE stand-in listening on 127.0.0.1:{0}", args[0]);
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                string error = Event(line.Trim(), out string message);
                Console.WriteLine(error ?? "sent to " + Broadcast(message) + " client(s)");
            }
            return 0;
        }

        /// <summary>
        /// The secret a UCI client sends: for an all-digit login hex SHA-512 of login, "*" and the
        /// hex SHA-512 of the password, all lowercase; else the password itself.
        /// </summary>
        private static string Secret(string login, string password)
        {
            return login.All(char.IsDigit) ? Sha512(login + "*" + Sha512(password)) : password;
        }

        private static string Sha512(string input)
        {
            using (var sha = SHA512.Create())
                return string.Concat(sha.ComputeHash(Encoding.UTF8.GetBytes(input)).Select(b => b.ToString("x2")));
        }

        private static void Accept(TcpListener listener)
        {
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                new Thread(() => Serve(client)) { IsBackground = true }.Start();
            }
        }

        private static void Serve(TcpClient client)
        {
            var stream = client.GetStream();
            var reader = new StreamReader(stream);
            var writer = new StreamWriter(stream) { AutoFlush = true, NewLine = "\n" };
            try
            {
                string[] hello = (reader.ReadLine() ?? string.Empty).Split('|');
                if (hello.Length < 3 || hello[0] != "LOGIN" || hello[1] != login || hello[2] != secret)
                {
                    Console.WriteLine("login refused: {0}", hello.Length > 1 ? hello[1] : "?");
                    writer.WriteLine("REFUSED");
                    client.Close();
                    return;
                }
                Console.WriteLine("login: {0}", login);
                writer.WriteLine("OK");
                lock (clients)
                    clients.Add(writer);
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    string[] f = line.Split('|');
                    if (f[0] != "REQ" || f.Length < 3)
                        continue;
                    string answer = Answer(f[2], f.Skip(3).ToArray());
                    lock (writer)
                        writer.WriteLine("RES|" + f[1] + "|" + answer);
                }
            }
            catch (IOException)
            {
            }
            lock (clients)
                clients.Remove(writer);
            client.Close();
            Console.WriteLine("client gone");
        }

        private static string Answer(string method, string[] args)
        {
            switch (method)
            {
                case "getQueueSettings":
                    return queues;
                case "placeCallWithPhone":
                    Console.WriteLine("placeCallWithPhone number={0} phone={1} callId={2}", args[0], args[1], args[2]);
                    return args[2].Length > 0 ? args[2] : "sf-" + Interlocked.Increment(ref placedCalls);
                case "hangupCall":
                    Console.WriteLine("hangupCall callId={0}", args[0]);
                    return "OK";
                default:
                    Console.WriteLine("unknown request {0}", method);
                    return string.Empty;
            }
        }

        /// <summary>
        /// Checks a typed line and builds the event to send; returns an error text or null.
        /// </summary>
        private static string Event(string line, out string message)
        {
            message = null;
            string[] f = line.Split('|');
            long now = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
            int[] fieldCounts = { 9, 3, 6, 3 };
            int kind = Array.IndexOf(new[] { "call", "callid", "queuecall", "queuecallid" }, f[0]);
            if (kind < 0 || f.Length != fieldCounts[kind])
                return "expected call|state|id|callerNumber|callerName|calledNumber|calledName|groupId|peers, callid|old|new, queuecall|state|callId|queueAccountId|callerNumber|callerName or queuecallid|old|new";
            if ((kind == 0 || kind == 2) && !States.Contains(f[1]))
                return "unknown state " + f[1] + "; states: " + string.Join(" ", States);
            if (kind == 2 && !int.TryParse(f[3], out _))
                return "queueAccountId must be a number";
            if (kind == 0)
                line += "|" + now;
            if (kind == 2)
            {
                if (!queueCallArrivals.ContainsKey(f[2]))
                    queueCallArrivals[f[2]] = now;
                if (f[1] == "CONNECTED" && !queueCallConnections.ContainsKey(f[2]))
                    queueCallConnections[f[2]] = now;
                line += "|" + queueCallArrivals[f[2]] + "|" + (queueCallConnections.TryGetValue(f[2], out long connected) ? connected : 0);
            }
            message = "EVENT|" + line;
            return null;
        }

        private static int Broadcast(string message)
        {
            lock (clients)
            {
                foreach (var writer in clients)
                {
                    try
                    {
                        lock (writer)
                            writer.WriteLine(message);
                    }
                    catch (IOException)
                    {
                    }
                }
                return clients.Count;
            }
        }
    }
}
