/*
 * Declares an IUnknown-based COM interface by IID. Calls bind by vtable position, so the two
 * methods must keep this order to line up with the native object.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace DirectShowLib
{
    [ComImport, Guid("52C7E9A5-30D0-443A-9907-CE8546C4C0DA"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICutScene
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void SetCutScene([In] uint NeedCut, [In] int top, [In] int left, [In] int width, [In] int height);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void GetCutScene(ref uint NeedCut, ref int top, ref int left, ref int width, ref int height);
    }
}
