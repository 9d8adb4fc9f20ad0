/*
 * Checks BasicI2CAlgo's own logic through ScriptedRun operations whose Put reply and Validate
 * result each test fixes. The tests cover how Init turns the catalogue strings into adapter ids,
 * part names, a user region and run lists. They also cover how ValidateOperations and
 * HandDownStringCommand combine the four run lists, how chip data reaches the event subscriber,
 * which process values enable security programming, and how CalculateDriverId packs its fields.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using DataIO.Viper.DriverInterface.Driver;
using Xunit;

namespace AlgoI2C.Tests
{
	public class BasicI2CAlgoTests
	{
		/// <summary>
		/// An operation whose command reply and validation are set by the test.
		/// </summary>
		private class ScriptedRun : IRun
		{
			private readonly string _reply;
			private readonly bool _valid;

			/// <summary>
			/// Validate returns false unless the test passes true.
			/// </summary>
			public ScriptedRun(string reply, bool valid = false)
			{
				_reply = reply;
				_valid = valid;
			}

			/// <summary>
			/// Counts Put calls, so a test can see whether a list was asked at all.
			/// </summary>
			public int Calls { get; private set; }
			public string Name { get { return "Scripted"; } }
			public bool Enabled { get { return true; } }
			public bool Validate(Collection<DriverValidationError> errors) { return _valid; }
			public void Run() { }

			public string Put(string cmd)
			{
				Calls++;
				return _reply;
			}
		}

		private static List<IRun> Runs(params IRun[] runs)
		{
			return runs.ToList();
		}

		[Fact]
		public void InitBuildsTheRunListFromTheCatalogue()
		{
			// Of the adapter entries, the test expects only 130003 to be kept; part names are kept
			// as written, including the empty one and the leading space.
			var algo = new BasicI2CAlgo
			{
				AdapterListString = "130003,12345,1300045,abcdef, 130004",
				PartNamesString = "a,, b",
				NumUserPages = 2
			};
			algo.Init();

			Assert.Equal(new uint[] { 130003 }, algo.AdapterIds);
			Assert.Equal(new[] { "a", "", " b" }, algo.PartNames);
			IMemoryRegion user = Assert.Single(algo.MemoryRegions);
			Assert.Equal("User", user.Identifier);
			// The user region is NumUserPages pages of 4096 bytes, which is 8192 bytes here.
			Assert.Equal(2 * 4096, user.SizeBytes);
			Assert.Equal(new[] { "Program", "Read", "Verify" }, user.Operations.Select(o => o.Name));
			Assert.Equal("Initialize", Assert.Single(algo.PreRegionOperations).Name);
			Assert.Equal("Power Up", algo.PowerUp.Name);
			Assert.Equal("Power Down", algo.PowerDown.Name);
		}

		[Fact]
		public void ValidateOperationsIsTrueWhenAnyOperationValidates()
		{
			var algo = new BasicI2CAlgo();
			var errors = new Collection<DriverValidationError>();

			// ValidateOperations is expected to be true when any operation in the four lists
			// validates, here only the one in the last list.
			Assert.True(algo.ValidateOperations(ref errors, Runs(new ScriptedRun(null)), Runs(), Runs(),
				Runs(new ScriptedRun(null, true))));
			Assert.False(algo.ValidateOperations(ref errors, Runs(new ScriptedRun(null)), Runs(), Runs(), Runs()));
		}

		[Fact]
		public void HandDownStringCommandLetsFailWinThenOkThenUnknown()
		{
			var algo = new BasicI2CAlgo();
			var afterFail = new ScriptedRun("ok");

			// "fail" from the third list wins over the earlier "ok", and the list after it is
			// never asked, as the zero call count shows.
			Assert.Equal("fail", algo.HandDownStringCommand("x", Runs(new ScriptedRun("ok")), Runs(new ScriptedRun(null)),
				Runs(new ScriptedRun("fail")), Runs(afterFail)));
			Assert.Equal(0, afterFail.Calls);
			// A null reply counts as no answer, so the "ok" from the second list is returned.
			Assert.Equal("ok", algo.HandDownStringCommand("x", Runs(new ScriptedRun(null)), Runs(new ScriptedRun("ok")),
				Runs(new ScriptedRun(null)), Runs()));
			// When no operation answers, or without Init at all as with Put, the reply is "unknown
			// command".
			Assert.Equal("unknown command", algo.HandDownStringCommand("x", Runs(new ScriptedRun(null)), Runs(), Runs(), Runs()));
			Assert.Equal("unknown command", algo.Put("x"));
		}

		[Fact]
		public void ChipDataGoesToTheSubscriberAndIsNullWithoutOne()
		{
			var algo = new BasicI2CAlgo();
			// With no subscriber the call gives null rather than throwing.
			Assert.Null(algo.InvokeProvideChipData(1, "p", "op", new byte[] { 1 }));

			object[] seen = null;
			algo.SentrixProcessData += (dutId, pluginId, operation, input) =>
			{
				seen = new object[] { dutId, pluginId, operation, input };
				return new byte[] { 9, 8 };
			};
			byte[] answer = algo.InvokeProvideChipData(4, "plugin", "read", new byte[] { 7 });

			Assert.Equal(new byte[] { 9, 8 }, answer);
			Assert.Equal(new object[] { 4, "plugin", "read", new byte[] { 7 } }, seen);
		}

		/// <summary>
		/// Process values 2 to 5 enable security programming, while 0, 1 and 6 do not.
		/// </summary>
		[Theory]
		[InlineData(JobProgVerifyProcess.ProgrammingVerify, false)]
		[InlineData(JobProgVerifyProcess.VerifyOnly, false)]
		[InlineData((JobProgVerifyProcess)2, true)]
		[InlineData((JobProgVerifyProcess)5, true)]
		[InlineData((JobProgVerifyProcess)6, false)]
		public void SecurityProgrammingIsEnabledForProcessNumbersTwoToFive(JobProgVerifyProcess process, bool enabled)
		{
			var algo = new BasicI2CAlgo { JobProcessEnum = process };

			Assert.Equal(enabled, algo.IsSecurityProgrammingEnabled());
		}

		[Fact]
		public void CalculateDriverIdPacksTheFieldsAndCarriesALargeVersion()
		{
			var algo = new BasicI2CAlgo();

			// The fields are expected at bits 40, 32, 20 and 8: 0x12<<40 | 0x34<<32 | 0x56<<20 |
			// 0x78<<8 = 0x123405607800.
			Assert.Equal(0x123405607800UL, algo.CalculateDriverId(0x12, 0x34, 0x56, 0x78));
			// A second field of 256 is 1<<40 once shifted, so it carries into the first field and
			// matches (2, 0, 0, 0).
			Assert.Equal(algo.CalculateDriverId(2, 0, 0, 0), algo.CalculateDriverId(1, 256, 0, 0));
		}
	}
}
