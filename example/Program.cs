// Does the host's part (CANoe can't be had): loads the module, saves a provider to FILE when given its values,
// then loads FILE and prints the provider through the read-only interfaces.
using System;
using System.IO;
using Vector.CANoe.FunctionBus;
using Vector.CANoe.FunctionBus.ApiImpl;
using Vector.System.Serialization;
using Editing = Vector.CANoe.FunctionBus.Editing;

// One argument only loads and prints `FILE`. Four arguments first create and save a provider. Any
// other count exits with 1.
if (args.Length != 1 && args.Length != 4)
{
	Console.Error.WriteLine("usage: dotnet run --project example -- FILE [INFO PDUTYPE LAYER]");
	return 1;
}

// Called before `FILE` is read: the reader builds objects through `ClassRegistry`, which throws
// `InvalidOperationException` for a class id that was never registered.
AutosarImporterProviderTagInitializer.InitializeModule();
string file = args[0];

if (args.Length == 4)
{
	Editing.IAutosarImporterProvider created = Editing.AutosarImporterProviderTagModelFactory.CreateAutosarImporterProvider();
	created.ChangeAutosarInfo(args[1]);
	// `Enum.Parse` throws on a name that is not in the enum, so a bad `PDUTYPE` or `LAYER` stops
	// the run before `FILE` is created.
	created.ChangePDUType(Enum.Parse<Editing.PDUTypeType>(args[2]));
	created.ChangeLayer(Enum.Parse<Editing.LayerType>(args[3]));
	created.ProviderType = Editing.DefinitionProvider.AutosarImporter;
	created.Creator = Editing.DefinitionProvider.AutosarImporter;
	// `File.Create` replaces an existing `FILE`.
	using (FileStream stream = File.Create(file))
	{
		new BinaryWriteArchive(stream).AddSerializableObject(created);
	}
}

IAutosarImporterProvider provider = null;
using (FileStream stream = File.OpenRead(file))
{
	// The setter runs before `GetSerializableObject` returns, so `provider` is set by the next
	// line. A stored `Null` tag leaves it null, and the `Handle` read below then throws.
	new BinaryReadArchive(stream).GetSerializableObject(loaded => provider = (IAutosarImporterProvider)loaded);
}
Console.WriteLine($"Handle: {((IFunctionObjectBase)provider).Handle}");
Console.WriteLine($"AutosarInfo: {provider.AutosarInfo}");
Console.WriteLine($"PDUType: {provider.PDUType}");
Console.WriteLine($"Layer: {provider.Layer}");
Console.WriteLine($"ProviderType: {provider.ProviderType}");
Console.WriteLine($"Creator: {provider.Creator}");
return 0;
