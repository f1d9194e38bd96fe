/*
 * xUnit tests that build providers through the editing factory, save them with
 * `BinaryWriteArchive` and load them back with `BinaryReadArchive` over a memory stream. They then
 * check the result through the read-only interfaces. `LibraryPart` stands in for a host part: it
 * registers a class id so the reader can recreate it. `SaveAndLoad` uses one writer and one reader
 * for all objects, so an object reached twice is stored once and loads as a single instance.
 */
using System.IO;
using Vector.CANoe.FunctionBus;
using Vector.CANoe.FunctionBus.ApiImpl;
using Vector.System;
using Vector.System.Serialization;
using Xunit;
using Editing = Vector.CANoe.FunctionBus.Editing;

namespace AutosarImporterProviderModel.Tests
{
	public class AutosarImporterProviderTests
	{
		/// A library part, as the host hands one in.
		private sealed class LibraryPart : Editing.ILibraryPart, ISerializable
		{
			/// <summary>
			/// Registration happens when `sClassId` is first read, and writing a part reads it, so
			/// the id is known to the registry before the reader asks for it.
			/// </summary>
			private static readonly Uuid sClassId = ClassRegistry.Instance.RegisterSerializableClass("LibraryPart", archive => new LibraryPart());

			public void WriteToBinary(BinaryWriteArchive archive)
			{
				// These 16 bytes are the whole record: the reader takes them as the class id after
				// the `New` tag and calls the factory, which reads nothing more.
				archive.Add(sClassId);
			}

			public void PostDeserialization()
			{
			}
		}

		/// <summary>
		/// xUnit makes a new instance for each test, so this runs before every test.
		/// </summary>
		public AutosarImporterProviderTests()
		{
			// As the host does when it loads the assembly.
			AutosarImporterProviderTagInitializer.InitializeModule();
		}

		private static ISerializable[] SaveAndLoad(params object[] objects)
		{
			MemoryStream stream = new MemoryStream();
			BinaryWriteArchive writer = new BinaryWriteArchive(stream);
			foreach (object value in objects)
			{
				writer.AddSerializableObject(value);
			}
			// Rewinds to the first tag, or the reader would start at the end of the stream.
			stream.Position = 0;
			BinaryReadArchive reader = new BinaryReadArchive(stream);
			ISerializable[] loaded = new ISerializable[objects.Length];
			for (int i = 0; i < loaded.Length; i++)
			{
				// Capturing `i` works because the setter runs inside the call. Each call reads one
				// top-level object, and `PostDeserialization` runs for it before the next is read.
				reader.GetSerializableObject(value => loaded[i] = value);
			}
			return loaded;
		}

		/// <summary>
		/// Sets every field. `part` may be null, which tests that a missing part survives a round
		/// trip.
		/// </summary>
		private static Editing.IAutosarImporterProvider CreateEdited(Editing.ILibraryPart part)
		{
			Editing.IAutosarImporterProvider provider = Editing.AutosarImporterProviderTagModelFactory.CreateAutosarImporterProvider();
			provider.ChangeAutosarInfo("/Pkg/SecuredPdu");
			provider.ChangePDUType(Editing.PDUTypeType.SecuredIPdu);
			provider.ChangeLayer(Editing.LayerType.SWC);
			provider.ChangeProviderType(Editing.DefinitionProvider.AutosarImporter);
			provider.ChangeCreator(Editing.DefinitionProvider.AutosarImporter);
			provider.ChangePart(part);
			return provider;
		}

		[Fact]
		public void InitializedModuleLoadsSavedProviders()
		{
			// The constructor has already called it once, and this second call is still expected
			// to return 1.
			Assert.Equal(1u, AutosarImporterProviderTagInitializer.InitializeModule());

			ISerializable loaded = SaveAndLoad(Editing.AutosarImporterProviderTagModelFactory.CreateAutosarImporterProvider())[0];

			Assert.Equal("AutosarImporterProvider", loaded.GetType().Name);
		}

		[Fact]
		public void FactoryCreatesEmptyProvidersWithOwnHandles()
		{
			Editing.IAutosarImporterProvider first = Editing.AutosarImporterProviderTagModelFactory.CreateAutosarImporterProvider();
			Editing.IAutosarImporterProvider second = Editing.AutosarImporterProviderTagModelFactory.CreateAutosarImporterProvider();

			Assert.Equal(string.Empty, first.AutosarInfo);
			// Handles come from the shared process-wide counter, so two providers made one after
			// the other get different values.
			Assert.NotEqual(((IFunctionObjectBase)first).Handle, ((IFunctionObjectBase)second).Handle);
		}

		[Fact]
		public void ReadOnlyViewShowsTheEditedValues()
		{
			LibraryPart part = new LibraryPart();
			IAutosarImporterProvider view = CreateEdited(part);

			Assert.Equal("/Pkg/SecuredPdu", view.AutosarInfo);
			Assert.Equal(PDUTypeType.SecuredIPdu, view.PDUType);
			Assert.Equal(LayerType.SWC, view.Layer);
			Assert.Equal(DefinitionProvider.AutosarImporter, view.ProviderType);
			Assert.Equal(DefinitionProvider.AutosarImporter, view.Creator);
			Assert.Same(part, view.Part);
		}

		[Theory]
		[InlineData(false)]
		[InlineData(true)]
		public void SavedProviderLoadsWithEveryFieldAndItsHandle(bool withPart)
		{
			Editing.IAutosarImporterProvider saved = CreateEdited(withPart ? new LibraryPart() : null);

			IAutosarImporterProvider loaded = (IAutosarImporterProvider)SaveAndLoad(saved)[0];

			Assert.NotSame(saved, loaded);
			// The loaded copy must carry the saved handle, not a newly issued one.
			Assert.Equal(((IFunctionObjectBase)saved).Handle, ((IFunctionObjectBase)loaded).Handle);
			Assert.Equal(saved.AutosarInfo, loaded.AutosarInfo);
			Assert.Equal(PDUTypeType.SecuredIPdu, loaded.PDUType);
			Assert.Equal(LayerType.SWC, loaded.Layer);
			Assert.Equal(DefinitionProvider.AutosarImporter, loaded.ProviderType);
			Assert.Equal(DefinitionProvider.AutosarImporter, loaded.Creator);
			if (withPart)
			{
				Assert.IsType<LibraryPart>(loaded.Part);
				// The loaded part is a new object made by the registered factory.
				Assert.NotSame(saved.Part, loaded.Part);
			}
			else
			{
				Assert.Null(loaded.Part);
			}
		}

		[Fact]
		public void ProvidersSavedTogetherKeepTheirSharedPart()
		{
			LibraryPart part = new LibraryPart();

			// The second provider's part is written as a `Reference` tag carrying the index the
			// writer gave it the first time. The reader returns the object it stored at that
			// index.
			ISerializable[] loaded = SaveAndLoad(CreateEdited(part), CreateEdited(part));

			IAutosarImporterProvider first = (IAutosarImporterProvider)loaded[0];
			IAutosarImporterProvider second = (IAutosarImporterProvider)loaded[1];
			Assert.IsType<LibraryPart>(first.Part);
			Assert.Same(first.Part, second.Part);
		}
	}
}
