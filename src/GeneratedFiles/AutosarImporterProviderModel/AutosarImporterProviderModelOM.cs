/*
 * Defines the read-only and the editable views of an AUTOSAR importer provider's settings: an
 * AUTOSAR info string, a PDU type and a layer. It also defines an API version number. The Editing
 * interface extends the read-only one and hides each getter with a read/write property plus a
 * Change method. Each enum exists twice, once per namespace, with the same names and numbers,
 * because the implementation converts between the two by casting.
 */
using System;

namespace Vector
{
    namespace CANoe
    {
        namespace FunctionBus
        {
            public class AutosarImporterProviderApiInfo
            {
                /// <summary>
                /// Fixed at 1; the getter has no state to consult.
                /// </summary>
                public static uint Version
                {
                    get
                    {
                        return 1;
                    }
                }
            }

            public interface IAutosarImporterProvider : IProviderSpecificInfo
            {
                string AutosarInfo
                {
                    get;
                }
                PDUTypeType PDUType
                {
                    get;
                }
                LayerType Layer
                {
                    get;
                }
            }

            /// <summary>
            /// AutosarImporterProvider casts the Editing copy to this enum by numeric value, so
            /// both copies must keep identical numbers; an enum cast does not check that the target
            /// member exists.
            /// </summary>
            public enum LayerType : int
            {
                COM = 0,
                SWC = 1,
            }

            /// <summary>
            /// Same rule as LayerType: values 0 to 12 must match the Editing PDUTypeType one for
            /// one.
            /// </summary>
            public enum PDUTypeType : int
            {
                ContainerIPdu = 0,
                DcmIPdu = 1,
                GeneralPurposePdu = 2,
                GeneralPurposeIPdu = 3,
                ISignalIPdu = 4,
                MultiplexedIPdu = 5,
                NmPdu = 6,
                NPdu = 7,
                UserDefinedPdu = 8,
                UserDefinedIPdu = 9,
                XcpPdu = 10,
                J1939DcmIPdu = 11,
                SecuredIPdu = 12,
            }

            namespace Editing
            {
                /// <summary>
                /// The new properties hide the inherited getters; code holding the base interface
                /// reaches the explicit implementations, which cast back to the read-only enums.
                /// </summary>
                public interface IAutosarImporterProvider : Vector.CANoe.FunctionBus.IAutosarImporterProvider, IProviderSpecificInfo
                {
                    new string AutosarInfo
                    {
                        get;
                        set;
                    }
                    void ChangeAutosarInfo(string value);
                    new PDUTypeType PDUType
                    {
                        get;
                        set;
                    }
                    void ChangePDUType(PDUTypeType value);
                    new LayerType Layer
                    {
                        get;
                        set;
                    }
                    void ChangeLayer(LayerType value);
                }

                public enum LayerType : int
                {
                    COM = 0,
                    SWC = 1,
                }

                public enum PDUTypeType : int
                {
                    ContainerIPdu = 0,
                    DcmIPdu = 1,
                    GeneralPurposePdu = 2,
                    GeneralPurposeIPdu = 3,
                    ISignalIPdu = 4,
                    MultiplexedIPdu = 5,
                    NmPdu = 6,
                    NPdu = 7,
                    UserDefinedPdu = 8,
                    UserDefinedIPdu = 9,
                    XcpPdu = 10,
                    J1939DcmIPdu = 11,
                    SecuredIPdu = 12,
                }
            }
        }
    }
}
