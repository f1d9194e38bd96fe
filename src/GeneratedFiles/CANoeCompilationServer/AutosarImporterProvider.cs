/*
 * Concrete AUTOSAR importer provider: stores the info string, PDU type and layer, and serializes
 * them after the inherited provider data and handle. It is rebuilt from an archive through the
 * factory registered under its class name. Editing and read-only views share the same fields, and
 * the read-only ones are reached through explicit interface members that cast the enum.
 */
using Vector.System;
using Vector.System.Serialization;
using Vector.CANoe.FunctionBus.Editing;
using Vector.CANoe.FunctionBus;

namespace Vector.CANoe.FunctionBus.ApiImpl
{
	internal class AutosarImporterProvider : FunctionObjectBase, Vector.CANoe.FunctionBus.Editing.IAutosarImporterProvider
	{
		private string mAutosarInfo;
		private Vector.CANoe.FunctionBus.Editing.PDUTypeType mPDUType;
		private Vector.CANoe.FunctionBus.Editing.LayerType mLayer;
		/// <summary>
		/// Set only by RegisterForSerialization; until then UniqueClassId returns the field's
		/// default.
		/// </summary>
		internal static Uuid sClassId;

		public virtual string AutosarInfo
		{
			get
			{
				return mAutosarInfo;
			}
			set
			{
				mAutosarInfo = value;
			}
		}

		public virtual void ChangeAutosarInfo(string value)
		{
			AutosarInfo = value;
		}

		Vector.CANoe.FunctionBus.PDUTypeType Vector.CANoe.FunctionBus.IAutosarImporterProvider.PDUType
		{
			get
			{
				// Numeric cast, e.g. Editing SecuredIPdu (12) becomes FunctionBus SecuredIPdu
				// (12).
				return (Vector.CANoe.FunctionBus.PDUTypeType)PDUType;
			}
		}

		public virtual Vector.CANoe.FunctionBus.Editing.PDUTypeType PDUType
		{
			get
			{
				return mPDUType;
			}
			set
			{
				mPDUType = value;
			}
		}

		public virtual void ChangePDUType(Vector.CANoe.FunctionBus.Editing.PDUTypeType value)
		{
			PDUType = value;
		}

		Vector.CANoe.FunctionBus.LayerType Vector.CANoe.FunctionBus.IAutosarImporterProvider.Layer
		{
			get
			{
				return (Vector.CANoe.FunctionBus.LayerType)Layer;
			}
		}

		public virtual Vector.CANoe.FunctionBus.Editing.LayerType Layer
		{
			get
			{
				return mLayer;
			}
			set
			{
				mLayer = value;
			}
		}

		public virtual void ChangeLayer(Vector.CANoe.FunctionBus.Editing.LayerType value)
		{
			Layer = value;
		}

		public static ISerializable CreateFromBinaryData(BinaryReadArchive archive)
		{
			return new AutosarImporterProvider(archive);
		}

		public override Uuid UniqueClassId
		{
			get
			{
				return sClassId;
			}
		}

		protected AutosarImporterProvider(BinaryReadArchive archive)
			: base(archive)
		{
			// Locals start at null and the enum defaults, then archive.Get fills them. Fields are
			// read in the same order SerializeData writes them, after base(archive) has consumed
			// the provider data and the handle.
			string autosarInfo = null;
			Vector.CANoe.FunctionBus.Editing.PDUTypeType pduType = default(Vector.CANoe.FunctionBus.Editing.PDUTypeType);
			Vector.CANoe.FunctionBus.Editing.LayerType layer = default(Vector.CANoe.FunctionBus.Editing.LayerType);
			archive.Get(ref autosarInfo);
			AutosarInfo = autosarInfo;
			archive.Get<Vector.CANoe.FunctionBus.Editing.PDUTypeType>(ref pduType);
			PDUType = pduType;
			archive.Get<Vector.CANoe.FunctionBus.Editing.LayerType>(ref layer);
			Layer = layer;
		}

		public AutosarImporterProvider()
		{
			// New objects start with an empty, not null, info string; PDUType and Layer stay at
			// value 0 (ContainerIPdu, COM).
			AutosarInfo = string.Empty;
		}

		protected override void SerializeData(BinaryWriteArchive archive)
		{
			base.SerializeData(archive);
			archive.Add(AutosarInfo);
			archive.AddEnum<Vector.CANoe.FunctionBus.Editing.PDUTypeType>(PDUType);
			archive.AddEnum<Vector.CANoe.FunctionBus.Editing.LayerType>(Layer);
		}

		internal static void RegisterForSerialization()
		{
			// Maps the name to CreateFromBinaryData and keeps the returned id, which WriteToBinary
			// later writes via UniqueClassId.
			sClassId = ClassRegistry.Instance.RegisterSerializableClass("AutosarImporterProvider", CreateFromBinaryData);
		}
	}
}
