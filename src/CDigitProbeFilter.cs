/*
 * Uses the same coclass pattern for IDigitProbe. `new` creates the native object from the CLSID on
 * the class, and every extern method has no managed body, so the runtime sends each call to the
 * matching IDigitProbe member. The setters pass plain values, and only Get_DeepValue returns data,
 * through an out float.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace DirectShowLib
{
    /// <summary>
    /// Each declaration implements an IDigitProbe member, so its signature must match the interface
    /// exactly.
    /// </summary>
    [ComImport, Guid("466C5F5C-DC1D-11E8-9C7F-0235D2B38928"), ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class CDigitProbeFilter : IDigitProbe
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void Set_ProbeLength(float inLength);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void Set_SkipFrame(int FrameSkip);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void StartWork(sbyte Start);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void Set_DigitColor(byte inR, byte inG, byte inB);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void Set_DigitPosition(int inStartPosX, int inStartPosY);

        /// <summary>
        /// With ref, the native side gets the address of the caller's sbyte rather than its value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void Set_DigitFont(ref sbyte inFont, int FontSizeH, int FontSizeW);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void Set_ProbeBoderColor([In] sbyte IsShow, [In] byte inR, [In] byte inG, [In] byte inB);

        /// <summary>
        /// With out, the caller need not assign the float first, because the native call writes it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void Get_DeepValue(out float pDeepValue);
    }
}
