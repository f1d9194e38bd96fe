// Stand-in for Vector's serialization runtime (Vector.System.Serialization), which can't be had:
// written from its callers in src/GeneratedFiles, only the members they use.
using System;
using System.Collections.Generic;
using System.IO;

namespace Vector.System.Serialization
{
	// An object is written as one of these, followed by its index (Reference) or its class id and data (New).
	internal enum ObjectTag : byte
	{
		Null = 0,
		New = 1,
		Reference = 2,
	}

	public class BinaryWriteArchive
	{
		private readonly BinaryWriter mWriter;
		private readonly Dictionary<object, int> mWritten = new Dictionary<object, int>(ReferenceEqualityComparer.Instance);

		public BinaryWriteArchive(Stream stream)
		{
			mWriter = new BinaryWriter(stream);
		}

		public void Add(Uuid value)
		{
			mWriter.Write(value.Value.ToByteArray());
		}

		public void Add(ulong value)
		{
			mWriter.Write(value);
		}

		public void Add(string value)
		{
			mWriter.Write(value);
		}

		public void AddEnum<T>(T value) where T : struct, Enum
		{
			mWriter.Write(Convert.ToInt32(value));
		}

		public void AddSerializableObject(object value)
		{
			if (value == null)
			{
				mWriter.Write((byte)ObjectTag.Null);
			}
			else if (mWritten.TryGetValue(value, out int index))
			{
				mWriter.Write((byte)ObjectTag.Reference);
				mWriter.Write(index);
			}
			else
			{
				mWriter.Write((byte)ObjectTag.New);
				mWritten.Add(value, mWritten.Count);
				((ISerializable)value).WriteToBinary(this);
			}
		}
	}

	public class BinaryReadArchive
	{
		private readonly BinaryReader mReader;
		private readonly List<ISerializable> mRead = new List<ISerializable>();
		private int mPostDeserialized;
		private int mDepth;

		public BinaryReadArchive(Stream stream)
		{
			mReader = new BinaryReader(stream);
		}

		public void Get(ref ulong value)
		{
			value = mReader.ReadUInt64();
		}

		public void Get(ref string value)
		{
			value = mReader.ReadString();
		}

		public void Get<T>(ref T value) where T : struct, Enum
		{
			value = (T)Enum.ToObject(typeof(T), mReader.ReadInt32());
		}

		public void GetSerializableObject(Action<ISerializable> setter)
		{
			mDepth++;
			ISerializable value = null;
			switch ((ObjectTag)mReader.ReadByte())
			{
				case ObjectTag.New:
					// The slot is taken before the object's data is read, in the order the writer numbered them.
					int index = mRead.Count;
					mRead.Add(null);
					Uuid classId = new Uuid(new Guid(mReader.ReadBytes(16)));
					value = ClassRegistry.Instance.CreateObject(classId, this);
					mRead[index] = value;
					break;
				case ObjectTag.Reference:
					value = mRead[mReader.ReadInt32()];
					break;
			}
			setter(value);
			if (--mDepth == 0)
			{
				for (; mPostDeserialized < mRead.Count; mPostDeserialized++)
				{
					mRead[mPostDeserialized].PostDeserialization();
				}
			}
		}
	}
}
