// Stand-in for Vector's serialization runtime (Vector.System.Serialization), which can't be had:
// written from its callers in src/GeneratedFiles, only the members they use.
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;

namespace Vector.System.Serialization
{
	/// Marks a class whose static InitializeModule() the host calls when it loads the assembly.
	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ModuleInitializerAttribute : Attribute
	{
	}

	public interface ISerializable
	{
		void WriteToBinary(BinaryWriteArchive archive);
		void PostDeserialization();
	}

	public abstract class SerializableBase
	{
		protected SerializableBase()
		{
		}

		protected SerializableBase(BinaryReadArchive archive)
		{
		}

		protected virtual void SerializeData(BinaryWriteArchive archive)
		{
		}
	}

	public sealed class ClassRegistry
	{
		private readonly Dictionary<Uuid, Func<BinaryReadArchive, ISerializable>> mFactories = new Dictionary<Uuid, Func<BinaryReadArchive, ISerializable>>();

		public static ClassRegistry Instance { get; } = new ClassRegistry();

		private ClassRegistry()
		{
		}

		/// Keeps the factory under an id derived from the name, so that the same name gets the same id in every run.
		public Uuid RegisterSerializableClass(string name, Func<BinaryReadArchive, ISerializable> factory)
		{
			Uuid classId = new Uuid(new Guid(MD5.HashData(Encoding.UTF8.GetBytes(name))));
			mFactories[classId] = factory;
			return classId;
		}

		internal ISerializable CreateObject(Uuid classId, BinaryReadArchive archive)
		{
			if (!mFactories.TryGetValue(classId, out Func<BinaryReadArchive, ISerializable> factory))
			{
				throw new InvalidOperationException($"No serializable class is registered with the id {classId.Value}.");
			}
			return factory(archive);
		}
	}
}
