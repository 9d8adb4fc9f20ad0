/*
 * Checks SentriXScriptRpcFormat's conversions: hex text to and from bytes, script call arguments
 * and flags as JSON, and replies split into a four-byte context and JSON fields.
 */
using System;
using System.Linq;
using System.Text;
using Newtonsoft.Json.Linq;
using Xunit;

namespace AlgoI2C.Tests
{
	public class SentriXScriptRpcFormatTests
	{
		private readonly SentriXScriptRpcFormat _rpc = new SentriXScriptRpcFormat();

		[Fact]
		public void HexTextConvertsBothWays()
		{
			Assert.Equal("0AFF", _rpc.ConvertByteArrayToHexString(new byte[] { 0x0A, 0xFF }));
			Assert.Equal(new byte[] { 0x01, 0xAB }, _rpc.ConvertHexStringToByteArray("01AB", false));
			// With the reverse flag the byte order is reversed, and odd-length hex text throws.
			Assert.Equal(new byte[] { 0xAB, 0x01 }, _rpc.ConvertHexStringToByteArray("01AB", true));
			Assert.ThrowsAny<ArgumentException>(() => _rpc.ConvertHexStringToByteArray("01A", false));
		}

		[Fact]
		public void ScriptCallArgsLeaveOutArgsWhenNull()
		{
			Assert.Equal("{\"script\":\"s\",\"args\":[1,\"x\"]}",
				Encoding.ASCII.GetString(_rpc.FormatScriptCallArgs("s", new object[] { 1, "x" })));
			// With no arguments, the args member is left out of the JSON entirely.
			Assert.Equal("{\"script\":\"s\"}", Encoding.ASCII.GetString(_rpc.FormatScriptCallArgs("s")));
		}

		[Fact]
		public void ScriptCallFlagsReadBackByPosition()
		{
			// The flags are read back by position, and the context comes back as a long, since the
			// JSON integers are parsed that way.
			var flags = _rpc.ParseScriptCallFlagsString(_rpc.FormatScriptCallFlags(true, false, true, 7));
			Assert.Equal(7L, flags["context"]);
			Assert.Equal(new[] { true, false, true }, ((JArray)flags["flags"]).ToObject<bool[]>());

			var defaults = _rpc.ParseScriptCallFlagsString(_rpc.DefaultScriptCallFlags());
			// The defaults are context 65535 and three false flags.
			Assert.Equal(65535L, defaults["context"]);
			Assert.Equal(new[] { false, false, false }, ((JArray)defaults["flags"]).ToObject<bool[]>());
		}

		[Fact]
		public void ScriptResponseGivesTheContextBesideTheJsonFields()
		{
			byte[] json = BitConverter.GetBytes(0x01020304u).Concat(Encoding.ASCII.GetBytes("{\"a\":\"b\"}")).ToArray();
			var fields = _rpc.FormatScriptResponse(json);
			// The context is the first four bytes read with BitConverter, and the rest is parsed
			// as JSON fields.
			Assert.Equal(0x01020304u, fields["context"]);
			Assert.Equal("b", fields["a"]);

			byte[] text = BitConverter.GetBytes(9u).Concat(Encoding.ASCII.GetBytes("not json")).ToArray();
			// Text that is not JSON still gives the context, with no other fields, and
			// GetDeviceContext keeps the last context read.
			Assert.Equal(new[] { "context" }, _rpc.FormatScriptResponse(text).Keys);
			Assert.Equal(9u, _rpc.GetDeviceContext());

			// A reply shorter than four bytes throws.
			Assert.ThrowsAny<ArgumentException>(() => _rpc.FormatScriptResponse(new byte[3]));
		}
	}
}
