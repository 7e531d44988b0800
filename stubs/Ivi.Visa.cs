// Stand-in for the IVI VISA.NET library, which no registry serves: the members this project calls, on real sockets.
using System;
using System.Collections.Generic;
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
            // Unlike VISA, which searches the attached interfaces, this lists only the
            // semicolon-separated names in the VISA_RESOURCES environment variable that match the
            // pattern.
            return (Environment.GetEnvironmentVariable("VISA_RESOURCES") ?? "").Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries).Where(name => Regex.IsMatch(name, regex)).ToArray();
        }

        public IMessageBasedSession Open(string resourceName)
        {
            // Only TCPIP socket names are parsed here, while VISA also opens other resource types
            // such as GPIB or USB.
            Match m = Regex.Match(resourceName, @"^TCPIP\d*::(.+)::(\d+)::SOCKET$");
            return new TcpipSocketSession(new TcpClient(m.Groups[1].Value, int.Parse(m.Groups[2].Value)));
        }
    }

    class TcpipSocketSession : IMessageBasedSession
    {
        readonly TcpClient client;

        public TcpipSocketSession(TcpClient client)
        {
            this.client = client;
        }

        public bool AttributeTermcharEnabled { get; set; }

        public bool AttributeTerminalCharacterEnabled { get => AttributeTermcharEnabled; set => AttributeTermcharEnabled = value; }

        public SessionState AttributeState => client.Connected ? SessionState.Open : SessionState.Closed;

        public void Write(byte[] buffer)
        {
            client.GetStream().Write(buffer, 0, buffer.Length);
        }

        public string ReadString()
        {
            NetworkStream stream = client.GetStream();
            stream.ReadTimeout = 2000;
            List<byte> received = new List<byte>();
            do
            {
                int next = stream.ReadByte();
                if (next < 0)
                {
                    throw new SocketException();
                }
                received.Add((byte)next);
            }
            while (AttributeTermcharEnabled ? received.Last() != '\n' : stream.DataAvailable);
            return Encoding.Default.GetString(received.ToArray());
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
