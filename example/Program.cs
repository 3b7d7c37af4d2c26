/*
 * Exercises the library's two filter objects and a caller-written holder. It stores a crop and
 * reads it back, then configures and starts the digit probe and reads its depth. Finally it wraps
 * the crop object in a holder and prints whether the holder is valid before and after disposal.
 */
using System;
using System.Text;

namespace DirectShowLib.Example
{
    /// <summary>
    /// A caller's filter holder, as a program using the library writes one.
    /// </summary>
    internal class CropFilter : DsFilterBase
    {
        public CropFilter(IBaseFilter filter, string name) : base(filter, name)
        { }
    }

    internal static class Program
    {
        private static void Main()
        {
            var cut = new CCutScene();
            cut.SetCutScene(1, 10, 20, 640, 480);
            uint needCut = 0;
            int top = 0, left = 0, width = 0, height = 0;
            cut.GetCutScene(ref needCut, ref top, ref left, ref width, ref height);
            Console.WriteLine("GetCutScene: needCut={0} top={1} left={2} width={3} height={4}", needCut, top, left, width, height);

            var probe = new CDigitProbeFilter();
            probe.Set_ProbeLength(12.5f);
            probe.Set_SkipFrame(2);
            probe.Set_DigitColor(255, 255, 0);
            probe.Set_DigitPosition(8, 16);
            // The array cast reinterprets the same ASCII bytes as signed bytes, and the explicit
            // trailing \0 ends the name for a callee that reads it as a C string.
            var font = (sbyte[])(Array)Encoding.ASCII.GetBytes("Arial\0");
            probe.Set_DigitFont(ref font[0], 24, 12);
            probe.Set_ProbeBoderColor(1, 0, 255, 0);
            probe.StartWork(1);
            float deep;
            probe.Get_DeepValue(out deep);
            Console.WriteLine("Get_DeepValue: {0}", deep);

            var holder = new CropFilter((IBaseFilter)cut, "crop");
            Console.WriteLine("{0} IsValid: {1}", holder.Name, holder.IsValid);
            // The tests show that Dispose clears IsValid, so the next line prints false.
            holder.Dispose();
            Console.WriteLine("{0} IsValid after Dispose: {1}", holder.Name, holder.IsValid);
        }
    }
}
