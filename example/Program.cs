// Example host: does the programmer host's part for one socket, through the stand-ins in stubs/.
// Usage: dotnet run --project example -- [dutId] [command]
using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Text;
using AlgoFoundation;
using AlgoI2C;
using DataIO.Viper.DriverInterface.Driver;
using Example;
using Newtonsoft.Json;

// The DUT id comes from the first argument and defaults to 1, and int.Parse throws on text that is
// not a whole number; the command comes from the second argument and defaults to "status".
int dutId = args.Length > 0 ? int.Parse(args[0]) : 1;
string command = args.Length > 1 ? args[1] : "status";

// 1. Catalogue
var algo = new BasicI2CAlgo { DutId = dutId };
Console.WriteLine("Name: " + algo.Name);
Console.WriteLine("DeviceMenuName: " + algo.DeviceMenuName);
Console.WriteLine("DriverId: 0x{0:X}", algo.DriverId);
Console.WriteLine("Package: " + algo.GetAlgorithmPackageFileName());
// The listed choices come from the enum type named in the ProcessAttributes on the JobProcessEnum
// property, not from the property's own type.
var process = typeof(BasicI2CAlgo).GetProperty(nameof(BasicI2CAlgo.JobProcessEnum)).GetCustomAttribute<ProcessAttributes>();
Console.WriteLine(process.Label + " " + process.Description);
foreach (Enum choice in Enum.GetValues(process.EnumType))
{
	// Each choice's label is the Description attribute on the enum field of the same name.
	string description = process.EnumType.GetField(choice.ToString()).GetCustomAttribute<DescriptionAttribute>().Description;
	// A star marks the choice that equals the algorithm's current JobProcessEnum.
	Console.WriteLine("  {0} {1}", choice.Equals(algo.JobProcessEnum) ? "*" : " ", description);
}
Console.WriteLine("IsSecurityProgrammingEnabled: " + algo.IsSecurityProgrammingEnabled());

// 2. Chip data: the handler stands in for the host's script runner
var rpc = new SentriXScriptRpcFormat();
((IDriverCallback)algo).SentrixProcessData += (dut, pluginId, operation, input) =>
{
	// The handler decodes the request as ASCII text and parses it to read back the script name.
	var request = rpc.ParseScriptCallFlagsString(Encoding.ASCII.GetString(input));
	string answer = JsonConvert.SerializeObject(new { script = request["script"], operation, inputBytes = input.Length });
	// The reply is laid out the way FormatScriptResponse reads it: a four-byte context from
	// BitConverter in the machine's byte order, then JSON text; for DUT 1 the context is 0x1001.
	return BitConverter.GetBytes((uint)(0x1000 + dut)).Concat(Encoding.ASCII.GetBytes(answer)).ToArray();
};
// InvokeProvideChipData raises SentrixProcessData, so the answer is whatever the handler above
// returns.
byte[] chipData = algo.InvokeProvideChipData(dutId, "BasicI2C", "ReadChipId",
	rpc.FormatScriptCallArgs("read_chip_id", new object[] { dutId }));
var fields = rpc.FormatScriptResponse(chipData);
// GetDeviceContext gives the context that the FormatScriptResponse call just before it took from
// the reply.
Console.WriteLine("Chip data context 0x{0:X}: {1}", rpc.GetDeviceContext(),
	string.Join(", ", fields.Select(f => f.Key + "=" + f.Value)));

// 3. Init and the socket job
algo.Init();
// AdapterIds and PartNames are filled by the Init call just above.
Console.WriteLine("AdapterIds: " + string.Join(", ", algo.AdapterIds));
Console.WriteLine("PartNames: " + string.Join(", ", algo.PartNames));
// Run needs the run lists and regions that Init builds, so it comes after Init.
SocketJob.Run(algo, Console.WriteLine);

// 4. Commands
Console.WriteLine("HandDownStringCommand: " + algo.HandDownStringCommand(command, algo.PreRegionOperations,
	algo.PreRegionOperationsSet2, algo.PostRegionOperations, algo.PostRegionOperationsSet2));
Console.WriteLine("Put: " + algo.Put(command));
