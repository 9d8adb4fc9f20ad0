// Stand-in for the programmer host's SDK: the algorithm foundation classes that a plug-in
// creates for the host. They carry no behaviour of their own here.
using System;
using DataIO.Viper.DriverInterface.Driver;

namespace AlgoFoundation
{
	public class AlgoVersioning : IDriverVersioning
	{
		public AlgoVersioning(string algoName)
		{
		}
	}

	public class AlgoPerformance : IDriverPerformance
	{
	}

	public class AlgoUseCaseMechanisms
	{
	}

	public class AlgoUseCaseTemplates
	{
	}

	public class AlgoHsmCall
	{
		public AlgoHsmCall(IDriver driver)
		{
		}
	}

	/// <summary>
	/// Names the enum whose values the host offers as the choices of a job process property.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property)]
	public class ProcessAttributes : Attribute
	{
		public ProcessAttributes(string label, string description, Type enumType)
		{
			Label = label;
			Description = description;
			EnumType = enumType;
		}

		public string Label { get; }
		public string Description { get; }
		public Type EnumType { get; }
	}
}
