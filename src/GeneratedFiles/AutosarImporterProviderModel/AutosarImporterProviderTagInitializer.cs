/*
 * Registers AutosarImporterProvider with the class registry at module start-up, giving its
 * sClassId a value, and returns 1.
 */
using Vector.System.Serialization;
using Vector.CANoe.FunctionBus;

namespace Vector.CANoe.FunctionBus.ApiImpl
{
	using Vector.CANoe.FunctionBus.ApiImpl;
	using Vector.CANoe.FunctionBus.Editing;

	[ModuleInitializer]
	public class AutosarImporterProviderTagInitializer
	{
		public static uint InitializeModule()
		{
			AutosarImporterProvider.RegisterForSerialization();
			return 1;
		}
	}
}
