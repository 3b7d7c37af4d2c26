/*
 * Declares the IUnknown-based interface that CDigitProbeFilter implements. Calls bind by vtable
 * slot, so reordering, adding or removing any of these eight methods would reach the wrong native
 * function.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace DirectShowLib
{
    [ComImport, Guid("466C5F5A-DC1D-11E8-9C7F-0235D2B38928"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDigitProbe
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void Set_ProbeLength(float inLength);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void Set_SkipFrame(int FrameSkip);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void StartWork(sbyte Start);

        /// <summary>
        /// The colour arrives as three separate bytes, each from 0 to 255.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void Set_DigitColor(byte inR, byte inG, byte inB);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void Set_DigitPosition(int inStartPosX, int inStartPosY);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void Set_DigitFont(ref sbyte inFont, int FontSizeH, int FontSizeW);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void Set_ProbeBoderColor([In] sbyte IsShow, [In] byte inR, [In] byte inG, [In] byte inB);

        /// <summary>
        /// None of these methods is marked PreserveSig, so a failing HRESULT from any of them is
        /// thrown as a .NET exception rather than returned.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void Get_DeepValue(out float pDeepValue);
    }
}
