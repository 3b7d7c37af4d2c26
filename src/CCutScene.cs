/*
 * Binds a managed class to a native COM object by CLSID, so `new CCutScene()` has COM create the
 * object, and each extern method forwards through ICutScene.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;


namespace DirectShowLib
{
    [ComImport, Guid("52C7E9A7-30D0-443A-9907-CE8546C4C0DA"), ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class CCutScene : ICutScene
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void SetCutScene([In] uint NeedCut, [In] int top, [In] int left, [In] int width, [In] int height);

        /// <summary>
        /// The values come back through the ref arguments, so callers must pass variables that are
        /// already assigned.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void GetCutScene(ref uint NeedCut, ref int top, ref int left, ref int width, ref int height);
    }
}
