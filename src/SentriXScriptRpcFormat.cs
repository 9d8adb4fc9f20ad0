using System;
using System.Text;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace AlgoI2C
{
    public class SentriXScriptRpcFormat
    {
        private uint _currentDeviceContext;

        public SentriXScriptRpcFormat()
        {
            _currentDeviceContext = 0;
        }

        public uint GetDeviceContext()
        {
            return _currentDeviceContext;
        }

        /// <summary>
        /// The output is uppercase hex with no separators, for example bytes 0x0A and 0xFF give
        /// "0AFF".
        /// </summary>
        public string ConvertByteArrayToHexString(byte[] data)
        {
            return BitConverter.ToString(data).Replace("-", String.Empty);
        }

        /// <summary>
        /// The text must have an even length. An odd final character makes Substring throw, and any
        /// non-hex pair makes Convert.ToByte throw.
        /// </summary>
        public byte[] ConvertHexStringToByteArray(string data, bool reverse)
        {
            int StringLength = data.Length;
            byte[] bytes = new byte[StringLength/2];
            
            for (int i = 0; i < StringLength; i += 2)
            {
                bytes[i / 2] = Convert.ToByte(data.Substring(i, 2), 16);
            }

            // If reverse is set, the byte order is reversed after parsing, so "0102" becomes bytes
            // 02 01.
            if (reverse)
            {
                Array.Reverse(bytes);
            }

            return bytes;
        }

        public byte[] FormatScriptCallArgs(string scriptName, Object[] args = null)
        {
            // scriptName is a string containing the external script name to run
            // args are additional parameters to be passed to the script, if any
            var jsonArguments = new Dictionary<string, Object> { 
                { "script", scriptName }
            };
            // The "args" key is left out entirely when args is null, rather than written with a
            // null value.
            if (args != null)
            {
                jsonArguments.Add("args", args);
            }

            // The JSON is encoded as ASCII, so any non-ASCII character in the script name or
            // arguments becomes '?'.
            return Encoding.ASCII.GetBytes(JsonConvert.SerializeObject(jsonArguments));
        }

        public string FormatScriptCallFlags(
            bool allocDeviceContext,
            bool freeDeviceContext,
            bool productionMode,
            uint deviceContext = 0xFFFF
        )
        {
            // The flags are sent in a fixed order: allocate context, free context, production
            // mode. The receiver reads them by position.
            bool[] flags = new bool[3]
            {
                allocDeviceContext,
                freeDeviceContext,
                productionMode
            };

            return JsonConvert.SerializeObject(new Dictionary<string, object> {
                { "context", deviceContext },
                { "flags", flags }
            });
        }

        public string DefaultScriptCallFlags()
        {
            // 0xFFFF is the default context value when none is given, and all three flags are
            // false.
            return FormatScriptCallFlags(false, false, false, 0xFFFF);
        }

        public Dictionary<string, Object> ParseScriptCallFlagsString(string flagsString)
        {
            // Called when the script is called from DFC to get the input parameters
            // and flags before calling the function itself.
            return JsonConvert.DeserializeObject<Dictionary<string, Object>>(flagsString);
        }

        public Dictionary<string, Object> FormatScriptResponse(byte[] response)
        {
            // response is a full array of bytes containing at least a 4-byte value with the device 
            // context, followed by a variable length string of data which can be encoded in any manner desired
            // (binary, JSON, base64, etc.) - DFC does not require this string to be of any particular format.

            Dictionary<string, Object> parms;
            // The first 4 bytes hold the context, read in machine byte order. A response shorter
            // than 4 bytes throws.
            uint context = BitConverter.ToUInt32(response, 0);
            // Everything after the context is read as an ASCII string; a response of exactly 4
            // bytes gives an empty string.
            String rpc_response = Encoding.ASCII.GetString(response, 4, (response.Length - 4));

            // A payload that is not JSON is not an error. It yields an empty dictionary, so the
            // context is still returned.
            try
            {
                parms = JsonConvert.DeserializeObject<Dictionary<string, Object>>(rpc_response);
            }
            catch (Exception )
            {
                parms = null;
            }

            // DeserializeObject returns null for an empty payload, which is handled the same way
            // as a parse failure.
            if (parms == null)
                parms = new Dictionary<string, object>();

            // add the new device context to dictionary that's returned to DFC
            parms["context"] = context;

            // save the device context value for use in calls to SentriX
            _currentDeviceContext = context;

            return parms;
        }
    }
}
