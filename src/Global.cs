/*
 * Holds the one VISA resource manager and formatted I/O session, kept static so every caller
 * shares them.
 */
using Ivi.Visa;
using Ivi.Visa.FormattedIO;

namespace Demo_CSharp
{
    public static class Global
    {
        public static class DemoByte
        {
            public static ResourceManager resourceManager = new ResourceManager();
            public static MessageBasedFormattedIO session;
        }
    }
}
