/*
 * Hands out AutosarImporterProvider instances as the editable interface, since the class itself is
 * internal.
 */
namespace Vector
{
    namespace CANoe
    {
        namespace FunctionBus
        {
            namespace Editing
            {
                /// A factory for the creation of AutosarImporterProviderTag model objects.
                public sealed class AutosarImporterProviderTagModelFactory
                {
                    /// Creates a model object.
                    public static IAutosarImporterProvider CreateAutosarImporterProvider()
                    {
                        // Uses the public constructor: empty AutosarInfo and a fresh handle.
                        return new Vector.CANoe.FunctionBus.ApiImpl.AutosarImporterProvider();
                    }

                    /// <summary>
                    /// Blocks instantiation; only the static method is used.
                    /// </summary>
                    private AutosarImporterProviderTagModelFactory()
                    {
                    }
                }
            }
        }
    }
}
