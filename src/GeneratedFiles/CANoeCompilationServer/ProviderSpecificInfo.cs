/*
 * Holds the provider data inherited by FunctionObjectBase: which definition provider the object
 * belongs to, which one created it, and a library part. Each value has an editable property and a
 * Change method, while the read-only interface members cast to the FunctionBus types.
 * Serialization writes the two enums and then the part object, and the reading constructor takes
 * them back in that order.
 */
using Vector.System.Serialization;
using Vector.CANoe.FunctionBus.Editing;
using Vector.CANoe.FunctionBus;

namespace Vector.CANoe.FunctionBus.ApiImpl
{
	internal abstract class ProviderInfoBase : SerializableBase, Vector.CANoe.FunctionBus.Editing.IProviderSpecificInfo
	{
		private Vector.CANoe.FunctionBus.Editing.DefinitionProvider mProviderType;
		private Vector.CANoe.FunctionBus.Editing.DefinitionProvider mCreator;
		private Vector.CANoe.FunctionBus.Editing.ILibraryPart mPart;

		Vector.CANoe.FunctionBus.DefinitionProvider Vector.CANoe.FunctionBus.IProviderSpecificInfo.ProviderType
		{
			get
			{
				return (Vector.CANoe.FunctionBus.DefinitionProvider)ProviderType;
			}
		}

		public virtual Vector.CANoe.FunctionBus.Editing.DefinitionProvider ProviderType
		{
			get
			{
				return mProviderType;
			}
			set
			{
				mProviderType = value;
			}
		}

		public virtual void ChangeProviderType(Vector.CANoe.FunctionBus.Editing.DefinitionProvider value)
		{
			ProviderType = value;
		}

		Vector.CANoe.FunctionBus.DefinitionProvider Vector.CANoe.FunctionBus.IProviderSpecificInfo.Creator
		{
			get
			{
				return (Vector.CANoe.FunctionBus.DefinitionProvider)Creator;
			}
		}

		public virtual Vector.CANoe.FunctionBus.Editing.DefinitionProvider Creator
		{
			get
			{
				return mCreator;
			}
			set
			{
				mCreator = value;
			}
		}

		public virtual void ChangeCreator(Vector.CANoe.FunctionBus.Editing.DefinitionProvider value)
		{
			Creator = value;
		}

		/// <summary>
		/// No cast here: the Editing part type converts implicitly to the read-only interface.
		/// </summary>
		Vector.CANoe.FunctionBus.ILibraryPart Vector.CANoe.FunctionBus.IProviderSpecificInfo.Part
		{
			get
			{
				return Part;
			}
		}

		public virtual Vector.CANoe.FunctionBus.Editing.ILibraryPart Part
		{
			get
			{
				return mPart;
			}
			set
			{
				mPart = value;
			}
		}

		public virtual void ChangePart(Vector.CANoe.FunctionBus.Editing.ILibraryPart aILibraryPart)
		{
			Part = aILibraryPart;
		}

		protected ProviderInfoBase(BinaryReadArchive archive)
			: base(archive)
		{
			Vector.CANoe.FunctionBus.Editing.DefinitionProvider providerType = default(Vector.CANoe.FunctionBus.Editing.DefinitionProvider);
			Vector.CANoe.FunctionBus.Editing.DefinitionProvider creator = default(Vector.CANoe.FunctionBus.Editing.DefinitionProvider);
			archive.Get<Vector.CANoe.FunctionBus.Editing.DefinitionProvider>(ref providerType);
			ProviderType = providerType;
			archive.Get<Vector.CANoe.FunctionBus.Editing.DefinitionProvider>(ref creator);
			Creator = creator;
			// Part is set through the SetPart callback rather than a return value.
			archive.GetSerializableObject(SetPart);
		}

		/// <summary>
		/// Leaves both enums at value 0 and Part null.
		/// </summary>
		protected ProviderInfoBase()
		{
		}

		protected override void SerializeData(BinaryWriteArchive archive)
		{
			base.SerializeData(archive);
			archive.AddEnum<Vector.CANoe.FunctionBus.Editing.DefinitionProvider>(ProviderType);
			archive.AddEnum<Vector.CANoe.FunctionBus.Editing.DefinitionProvider>(Creator);
			archive.AddSerializableObject(Part);
		}

		private void SetPart(ISerializable loaded)
		{
			// A loaded object that is not an Editing ILibraryPart throws InvalidCastException;
			// null passes through and leaves Part null.
			Part = (Vector.CANoe.FunctionBus.Editing.ILibraryPart)loaded;
		}
	}
}
