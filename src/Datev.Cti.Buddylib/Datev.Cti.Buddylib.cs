/*
 * Declares the COM contracts shared with an external program. A control interface receives Dial
 * and Drop requests that carry a call-data object as IDispatch. A dual call-data interface exposes
 * its fields as read/write properties with DispIds 1 to 11. A notification interface reports new
 * calls and call-state changes, and two enums give call state and direction. The fixed GUIDs and
 * the TypeIdentifier attributes let the runtime match these local declarations to the other side's
 * types, so ids, order and enum numbers must stay as they are. BuddyAdapter implements the control
 * interface, while DatevController reads the data interface and calls the notification interface.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Datev.Cti.Buddylib
{
    [TypeIdentifier]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("867665AF-5040-4134-8D8D-3B7E9013EA12")]
    [ComImport()]
    public partial interface IDatevCtiControl
    {
        #region Instance members
        /// <summary>
        /// InternalCall leaves the body to the runtime, and an IUnknown-based interface is called
        /// through its vtable in declaration order, so Dial must stay first and Drop second.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Dial([In, MarshalAs(UnmanagedType.IDispatch)] object pCallData);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void Drop([In, MarshalAs(UnmanagedType.IDispatch)] object pCallData);
        #endregion
    }


    [TypeIdentifier]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [Guid("A4F23D58-64A0-412B-8A9A-0088026DC967")]
    [ComImport()]
    public partial interface IDatevCtiData
    {
        #region Instance members
        #region Properties
        /// <summary>
        /// The property and both accessors share DispId 1, so the getter and setter form one
        /// get/put pair for late-bound callers; every other property follows the same pattern with
        /// its own id.
        /// </summary>
        [DispId(1)]
        string CallID
        {
            [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(2)]
        string SyncID
        {
            [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// There is no MarshalAs here, so the enum crosses COM as its underlying integer value.
        /// </summary>
        [DispId(3)]
        ENUM_DIRECTION Direction
        {
            [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        /// <summary>
        /// A DateTime is marshaled by default as a COM DATE value, which is how Begin and End
        /// travel between the two sides.
        /// </summary>
        [DispId(4)]
        System.DateTime Begin
        {
            [DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(5)]
        System.DateTime End
        {
            [DispId(5), MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(5), MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(6)]
        ENUM_CALLSTATE CallState
        {
            [DispId(6), MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(6), MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(7)]
        string Adressatenname
        {
            [DispId(7), MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(7), MethodImpl(MethodImplOptions.InternalCall)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(8)]
        string AdressatenId
        {
            [DispId(8), MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(8), MethodImpl(MethodImplOptions.InternalCall)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(9)]
        string DataSource
        {
            [DispId(9), MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(9), MethodImpl(MethodImplOptions.InternalCall)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(10)]
        string CalledNumber
        {
            [DispId(10), MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(10), MethodImpl(MethodImplOptions.InternalCall)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(11)]
        string Note
        {
            [DispId(11), MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(11), MethodImpl(MethodImplOptions.InternalCall)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }
        #endregion
        #endregion
    }


    [TypeIdentifier]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [Guid("2C706C43-A0E8-4B18-98C2-BF1629AAD7C4")]
    [ComImport()]
    public partial interface IDatevCtiNotification
    {
        #region Instance members
        /// <summary>
        /// The ids are not consecutive: NewCall uses 1 and CallStateChanged uses 3. Late-bound
        /// callers dispatch by these numbers, so they must match the receiving side's definitions.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void NewCall([In, MarshalAs(UnmanagedType.IDispatch)] object pCallData);

        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void CallStateChanged([In, MarshalAs(UnmanagedType.IDispatch)] object pCallData);
        #endregion
    }

    /// <summary>
    /// The scope id and type name make this local enum equivalent to the library enum of the same
    /// name, so values pass between the two without conversion.
    /// </summary>
    [TypeIdentifier("7b4140cc-b0a3-4766-a412-ac7bb5ee85b1", "Datev.Cti.Buddylib.ENUM_CALLSTATE")]
    [Guid("49ED95EB-15C7-4D88-9BA9-C0B77553F096")]
    public enum ENUM_CALLSTATE
    {
        /// <summary>
        /// SendCallInfo sends this value for a finished call whose Success flag is false.
        /// </summary>
        eCSAbsence = 0,
        eCSOffered = 1,
        eCSConnected = 2,
        eCSFinished = 3,
    }

    [TypeIdentifier("7b4140cc-b0a3-4766-a412-ac7bb5ee85b1", "Datev.Cti.Buddylib.ENUM_DIRECTION")]
    [Guid("9B96B7A5-F77C-4D9C-AD68-C2F2477A3CC4")]
    public enum ENUM_DIRECTION
    {
        /// <summary>
        /// SendCallInfo leaves this value in place when the call's direction is neither Incoming
        /// nor Outgoing.
        /// </summary>
        eDirUnknown = 0,
        eDirIncoming = 1,
        eDirOutgoing = 2,
    }
}
