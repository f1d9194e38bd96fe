/*
 * Declares the read-only function-bus interfaces and the `DefinitionProvider` enum. An `Editing`
 * namespace repeats them: its interfaces inherit the read-only ones and add setters and `Change`
 * methods. `ApiImpl` holds the process-wide counter that issues object handles. Because the
 * `Editing` members use `new`, a provider reached through an `Editing` reference can be changed,
 * while the same object seen through the base interface can only be read.
 */
using System.Threading;

namespace Vector
{
    namespace CANoe
    {
        namespace FunctionBus
        {
            public interface IProviderSpecificInfo
            {
                DefinitionProvider ProviderType
                {
                    get;
                }
                DefinitionProvider Creator
                {
                    get;
                }
                ILibraryPart Part
                {
                    get;
                }
            }

            /// A library part of the host's; it hands its parts in.
            public interface ILibraryPart
            {
            }

            public interface IFunctionObjectBase
            {
                ulong Handle
                {
                    get;
                }
            }

            /// <summary>
            /// `Editing.DefinitionProvider` is a separate enum with the same names and numbers, so
            /// any conversion between the two goes through the underlying int and relies on both
            /// staying in step.
            /// </summary>
            public enum DefinitionProvider : int
            {
                User = 0,
                AutosarImporter = 1,
            }

            namespace Editing
            {
                public interface IProviderSpecificInfo : Vector.CANoe.FunctionBus.IProviderSpecificInfo
                {
                    new DefinitionProvider ProviderType
                    {
                        get;
                        set;
                    }
                    void ChangeProviderType(DefinitionProvider value);
                    new DefinitionProvider Creator
                    {
                        get;
                        set;
                    }
                    void ChangeCreator(DefinitionProvider value);
                    new ILibraryPart Part
                    {
                        get;
                        set;
                    }
                    void ChangePart(ILibraryPart aILibraryPart);
                }

                public interface ILibraryPart : Vector.CANoe.FunctionBus.ILibraryPart
                {
                }

                public enum DefinitionProvider : int
                {
                    User = 0,
                    AutosarImporter = 1,
                }
            }

            namespace ApiImpl
            {
                /// Marks the AutosarImporterProviderTag model objects.
                internal interface AutosarImporterProviderTag
                {
                }

                internal static class HandleCreator
                {
                    /// <summary>
                    /// Starts at 0, so the first handle handed out is 1.
                    /// </summary>
                    private static ulong sLastHandle;

                    /// A new handle, unique in the process.
                    public static ulong CreateObjectHandle()
                    {
                        // The increment is atomic, so concurrent callers each get a different
                        // value.
                        return Interlocked.Increment(ref sLastHandle);
                    }
                }
            }
        }
    }
}
