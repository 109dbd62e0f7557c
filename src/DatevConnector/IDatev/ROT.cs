/*
 * Declares oleaut32 entry points for the running object table: looking up, registering and
 * revoking an active object by CLSID. Each one returns the HRESULT as an unsigned integer, where 0
 * means success.
 */
using System.Runtime.InteropServices;

namespace DatevConnector.IDatev
{
    public class ROT
    {
        [DllImport("oleaut32.dll", CharSet = CharSet.Unicode, ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
        public static extern uint GetActiveObject(ref System.Guid ClsId, ref uint reserved, [MarshalAs(UnmanagedType.IUnknown)] out object pprot);

        [DllImport("Oleaut32.dll", CharSet = CharSet.Unicode, ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
        public static extern uint RegisterActiveObject([MarshalAs(UnmanagedType.IUnknown)] object pIUnknown, ref System.Guid refclsid, uint flags, out uint pdwRegister);

        /// <summary>
        /// Takes the cookie from RegisterActiveObject; CloseConnections passes null for the
        /// reserved argument.
        /// </summary>
        [DllImport("Oleaut32.dll", CharSet = CharSet.Unicode, ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
        public static extern uint RevokeActiveObject(uint pdwRegister, [MarshalAs(UnmanagedType.AsAny)] object reserved);
    }
}
