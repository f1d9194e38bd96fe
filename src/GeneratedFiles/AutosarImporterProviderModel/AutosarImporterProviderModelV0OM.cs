/*
 * Base for serializable model objects, adding a per-object handle on top of ProviderInfoBase's
 * data. WriteToBinary fixes the output layout: a pre-hook, the class id, the data chain from
 * SerializeData, then a post-hook. The reading constructor mirrors that data chain but does not
 * read the class id, so the id must already be consumed from the archive when it runs.
 */
using Vector.System;
using Vector.System.Serialization;
using Vector.CANoe.FunctionBus.Editing;

namespace Vector
{
    namespace CANoe
    {
        namespace FunctionBus
        {
            namespace ApiImpl
            {
                internal abstract class FunctionObjectBase : ProviderInfoBase, ISerializable, AutosarImporterProviderTag, IFunctionObjectBase
                {
                    /// <summary>
                    /// Assigned once, either freshly by HandleCreator or from the archive, so a
                    /// deserialized object keeps its stored handle.
                    /// </summary>
                    private readonly ulong mHandle;

                    public abstract Uuid UniqueClassId
                    {
                        get;
                    }

                    public virtual ulong Handle
                    {
                        get
                        {
                            return mHandle;
                        }
                    }

                    public virtual void WriteToBinary(BinaryWriteArchive archive)
                    {
                        PreSerialization(archive);
                        archive.Add(UniqueClassId);
                        SerializeData(archive);
                        PostSerialization(archive);
                    }

                    public virtual void PostDeserialization()
                    {
                    }

                    /// <summary>
                    /// Default: no cache, and RefillImplCache below is an empty hook.
                    /// </summary>
                    public virtual bool HasImplCache()
                    {
                        return false;
                    }

                    public virtual void RefillImplCache()
                    {
                    }

                    protected FunctionObjectBase(BinaryReadArchive archive)
                        : base(archive)
                    {
                        // Runs after ProviderInfoBase has read its fields, matching SerializeData,
                        // which writes base data before the handle.
                        archive.Get(ref mHandle);
                    }

                    protected FunctionObjectBase()
                    {
                        mHandle = HandleCreator.CreateObjectHandle();
                    }

                    protected override void SerializeData(BinaryWriteArchive archive)
                    {
                        base.SerializeData(archive);
                        archive.Add(mHandle);
                    }

                    protected virtual void PreSerialization(BinaryWriteArchive archive)
                    {
                    }

                    protected virtual void PostSerialization(BinaryWriteArchive archive)
                    {
                    }
                }
            }
        }
    }
}
