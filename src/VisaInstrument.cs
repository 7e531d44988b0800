/*
 * Wraps VISA message-based I/O on one session held in Global.DemoByte, so every instance of this
 * class acts on the same session. OpenSession opens an address through the resource manager, wraps
 * it in formatted I/O and turns on the termination character. Writes, reads, the terminator toggle
 * and the state query then all use that session. Apart from FindDevices, failures are swallowed:
 * bool methods return false, ReadBytes returns an empty string and GetAttributeState returns the
 * text "null".
 */
using System;
using System.Collections.Generic;
using System.Text;
using Ivi.Visa;
using Ivi.Visa.FormattedIO;

namespace Demo_CSharp
{
    public class VisaInstrument
    {
        #region 变量
        /// <summary>
        /// A missing session and a failed Write both give false, so callers cannot tell them apart.
        /// </summary>
        public bool WriteBytes(Byte[] DataArray)
        {
            try
            {
                if (Global.DemoByte.session == null)
                {
                    return false;
                }
                Global.DemoByte.session.IOSession.Write(DataArray);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public bool WriteBytes(string str)
        {
            try
            {
                // Encoding.Default depends on the platform, so non-ASCII text may become different
                // bytes on different systems.
                byte[] buf = Encoding.Default.GetBytes(str);
                return WriteBytes(buf);
            }
            catch (Exception)
            {
                return false;
            }
        }
        public string ReadBytes()
        {
            try
            {
                if(Global.DemoByte.session == null)
                {
                    return "";
                }
                // An empty string stands both for no session and for a read that threw.
                return Global.DemoByte.session.IOSession.ReadString();
            }
            catch(Exception)
            {
                return "";
            }
        }
        /// <summary>
        /// 打开会话
        /// </summary>
        /// <param name="deviceAddress">绑定的设备地址</param>
        /// <returns></returns>
        public bool OpenSession(string deviceAddress)
        {
            try
            {
                // Open throws for an unknown or unreachable address; the catch turns that into
                // false.
                Global.DemoByte.session = new MessageBasedFormattedIO(Global.DemoByte.resourceManager.Open(deviceAddress) as IMessageBasedSession);
               
                // The result is ignored, so OpenSession returns true even if the terminator
                // settings fail.
                OpenTermCharEnable();
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        public List<string> FindDevices()
        {
            List<string> device = new List<string>();
            // This call has no catch, so a lookup error reaches the caller.
            string[] strRsc = Global.DemoByte.resourceManager.FindResources("?*");
            foreach (string res in strRsc)
            {
                device.Add(res);
            }

            return device;
        }
        
        public bool SetATTR_TERMCHAR_EN()
        {
            try
            {
                // Only AttributeTerminalCharacterEnabled flips; AttributeTermcharEnabled keeps its
                // value. With no session, the null access lands in the catch and returns false.
                if (Global.DemoByte.session.IOSession.AttributeTerminalCharacterEnabled == true)
                {
                    Global.DemoByte.session.IOSession.AttributeTerminalCharacterEnabled = false;
                }
                else
                {
                    Global.DemoByte.session.IOSession.AttributeTerminalCharacterEnabled = true;
                }
                return true;
            }
            catch(Exception ex)
            {
                return false;
            }
            
        }

        #endregion

        #region 方法
        bool OpenTermCharEnable()
        {
            try
            {
                Global.DemoByte.session.IOSession.AttributeTerminalCharacterEnabled = true;
                Global.DemoByte.session.IOSession.AttributeTermcharEnabled = true;
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        public string GetAttributeState()
        {
            try
            {
                // Before any session opens, the null access throws and the caller gets "null".
                return Global.DemoByte.session.IOSession.AttributeState.ToString();
            } 
            catch(Exception ex)
            {
                return "null";
            }
            
        }

        #endregion
    }
}
