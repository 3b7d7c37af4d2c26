/*
 * Checks the two filter objects through their interfaces, and checks how the holder base class
 * gives up its COM reference. Each ownership test takes its own IUnknown pointer, which adds a
 * reference. Releasing that pointer at the end returns the remaining count, which shows whether
 * the holder released its reference.
 */
using System;
using System.Runtime.InteropServices;
using Xunit;

namespace DirectShowLib.Tests
{
    public class FilterTests
    {
        /// <summary>
        /// Gives tests a way to assign BaseFilter after construction.
        /// </summary>
        private class Holder : DsFilterBase
        {
            public Holder(IBaseFilter filter) : base(filter, "crop") { }

            public void Replace(IBaseFilter filter) { BaseFilter = filter; }
        }

        [Fact]
        public void CroppingFilterKeepsTheCropItIsGiven()
        {
            ICutScene cut = new CCutScene();
            cut.SetCutScene(1, 10, 20, 640, 480);
            uint needCut = 0;
            int top = 0, left = 0, width = 0, height = 0;
            cut.GetCutScene(ref needCut, ref top, ref left, ref width, ref height);
            Assert.Equal(new[] { 1, 10, 20, 640, 480 }, new[] { (int)needCut, top, left, width, height });
            Marshal.ReleaseComObject(cut);
        }

        [Fact]
        public void DigitProbeReportsTheProbeLengthOnceStarted()
        {
            var probe = new CDigitProbeFilter();
            probe.Set_ProbeLength(12.5f);
            probe.Set_SkipFrame(2);
            probe.Set_DigitColor(255, 0, 0);
            probe.Set_DigitPosition(8, 16);
            var font = (sbyte[])(Array)System.Text.Encoding.ASCII.GetBytes("Arial\0");
            probe.Set_DigitFont(ref font[0], 24, 12);
            probe.Set_ProbeBoderColor(1, 0, 255, 0);
            probe.StartWork(1);
            float deep;
            probe.Get_DeepValue(out deep);
            Assert.Equal(12.5f, deep);
            Marshal.ReleaseComObject(probe);
        }

        [Fact]
        public void DisposeReleasesTheFilterOnce()
        {
            var filter = (IBaseFilter)new CCutScene();
            IntPtr unknown = Marshal.GetIUnknownForObject(filter);
            var holder = new Holder(filter);
            Assert.True(holder.IsValid);
            holder.Dispose();
            Assert.False(holder.IsValid);
            // A second Dispose must not release again, or the count checked next would be off.
            holder.Dispose();
            // Zero means the holder's release dropped the only other reference, so this pointer
            // held the last one.
            Assert.Equal(0, Marshal.Release(unknown));
        }

        [Fact]
        public void DetachHandsTheFilterOverUnreleased()
        {
            var filter = (IBaseFilter)new CCutScene();
            IntPtr unknown = Marshal.GetIUnknownForObject(filter);
            var holder = new Holder(filter);
            Assert.Same(filter, holder.Detach());
            // Detach hands the filter over only once, and afterwards the holder is empty and
            // reports itself invalid.
            Assert.Null(holder.Detach());
            Assert.False(holder.IsValid);
            holder.Dispose();
            // The holder released nothing, so the runtime wrapper still holds a reference until
            // ReleaseComObject below drops it.
            Assert.NotEqual(0, Marshal.Release(unknown));
            Marshal.ReleaseComObject(filter);
        }

        [Fact]
        public void ReplacingTheFilterReleasesTheOldOne()
        {
            var old = (IBaseFilter)new CCutScene();
            IntPtr unknown = Marshal.GetIUnknownForObject(old);
            var holder = new Holder(old);
            // Assigning a new filter must release the old one, which the zero count on the old
            // object's pointer then confirms.
            holder.Replace((IBaseFilter)new CCutScene());
            Assert.Equal(0, Marshal.Release(unknown));
            Assert.True(holder.IsValid);
            holder.Dispose();
        }
    }
}
