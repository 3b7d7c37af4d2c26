// Stand-in for DirectShowLib's IBaseFilter, which no registry here serves: the COM interface with
// DirectShow's IID, without members, since nothing in this library calls one.
using System.Runtime.InteropServices;

namespace DirectShowLib
{
    [ComImport, Guid("56A86895-0AD4-11CE-B03A-0020AF0BA770"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IBaseFilter
    {
    }
}
