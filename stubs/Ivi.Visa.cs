// Stand-in for the IVI VISA.NET library, which no package registry serves: only the members this
// project calls, opening raw TCPIP sockets for real. Resources are those named in VISA_RESOURCES.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;

namespace Ivi.Visa
{
    public enum SessionState
    {
        Open,
        Closed
    }

    public interface IMessageBasedSession
    {
        bool AttributeTerminalCharacterEnabled { get; set; }
        bool AttributeTermcharEnabled { get; set; }
        SessionState AttributeState { get; }
        void Write(byte[] buffer);
        string ReadString();
    }

    public class ResourceManager
    {
        public string[] FindResources(string pattern)
        {
            string regex = "^" + Regex.Escape(pattern).Replace(@"\?", ".").Replace(@"\*", "*") + "$";
            string names = Environment.GetEnvironmentVariable("VISA_RESOURCES") ?? "";
            return names.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries).Where(name => Regex.IsMatch(name, regex)).ToArray();
        }

        public IMessageBasedSession Open(string resourceName)
        {
            Match m = Regex.Match(resourceName, @"^TCPIP\d*::(.+)::(\d+)::SOCKET$");
            if (!m.Success)
            {
                throw new ArgumentException("Unsupported resource: " + resourceName);
            }
            return new TcpipSocketSession(new TcpClient(m.Groups[1].Value, int.Parse(m.Groups[2].Value)));
        }
    }

    class TcpipSocketSession : IMessageBasedSession
    {
        readonly TcpClient client;
        readonly List<byte> received = new List<byte>();

        public TcpipSocketSession(TcpClient client)
        {
            this.client = client;
        }

        public bool AttributeTermcharEnabled { get; set; }

        public bool AttributeTerminalCharacterEnabled
        {
            get => AttributeTermcharEnabled;
            set => AttributeTermcharEnabled = value;
        }

        public SessionState AttributeState => client.Connected ? SessionState.Open : SessionState.Closed;

        public void Write(byte[] buffer)
        {
            client.GetStream().Write(buffer, 0, buffer.Length);
        }

        public string ReadString()
        {
            NetworkStream stream = client.GetStream();
            stream.ReadTimeout = 2000;
            int end;
            while ((end = AttributeTermcharEnabled ? received.IndexOf((byte)'\n') + 1 : received.Count) == 0 || stream.DataAvailable)
            {
                byte[] buffer = new byte[4096];
                int count = stream.Read(buffer, 0, buffer.Length);
                if (count == 0)
                {
                    throw new IOException("Connection closed");
                }
                received.AddRange(buffer.Take(count));
            }
            string text = Encoding.Default.GetString(received.ToArray(), 0, end);
            received.RemoveRange(0, end);
            return text;
        }
    }
}

namespace Ivi.Visa.FormattedIO
{
    public class MessageBasedFormattedIO
    {
        public MessageBasedFormattedIO(IMessageBasedSession session)
        {
            IOSession = session;
        }

        public IMessageBasedSession IOSession { get; }
    }
}
