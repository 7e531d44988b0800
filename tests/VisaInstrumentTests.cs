/*
 * Exercises VisaInstrument against a loopback echo server. Each test instance listens on an
 * OS-chosen free port and publishes that socket's resource name through VISA_RESOURCES so the
 * resource manager can list it. The tests then check discovery, opening, calls made without a
 * session, and reads at the termination character.
 */
using System;
using System.Net;
using System.Net.Sockets;
using Xunit;

namespace Demo_CSharp
{
    public class VisaInstrumentTests
    {
        readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        readonly VisaInstrument visa = new VisaInstrument();
        readonly string address;

        public VisaInstrumentTests()
        {
            listener.Start();
            address = "TCPIP0::127.0.0.1::" + ((IPEndPoint)listener.LocalEndpoint).Port + "::SOCKET";
            Environment.SetEnvironmentVariable("VISA_RESOURCES", address);
            // The session is static and outlives each test instance, so clearing it keeps a
            // session opened by an earlier test out of WithoutSessionEveryCallFails.
            Global.DemoByte.session = null;
            // Echoes back whatever the first accepted client writes, which is what lets ReadBytes
            // receive the string passed to WriteBytes.
            listener.AcceptTcpClientAsync().ContinueWith(t => t.Result.GetStream().CopyTo(t.Result.GetStream()));
        }

        [Fact]
        public void FoundInstrumentOpensButAnEmptyAddressDoesNot()
        {
            Assert.Equal(new[] { address }, visa.FindDevices());
            Assert.True(visa.OpenSession(address));
            Assert.False(visa.OpenSession(""));
            Assert.Equal("Open", visa.GetAttributeState());
        }

        [Fact]
        public void WithoutSessionEveryCallFails()
        {
            Assert.False(visa.WriteBytes("a"));
            Assert.Equal("", visa.ReadBytes());
            Assert.False(visa.SetATTR_TERMCHAR_EN());
            Assert.Equal("null", visa.GetAttributeState());
        }

        [Fact]
        public void ReadStopsAtTheTerminationCharacterUntilItIsToggledOff()
        {
            visa.OpenSession(address);
            Assert.True(visa.WriteBytes("a\nb\n"));
            Assert.Equal("a\n", visa.ReadBytes());
            Assert.True(visa.SetATTR_TERMCHAR_EN());
            Assert.Equal("b\n", visa.ReadBytes());
        }
    }
}
