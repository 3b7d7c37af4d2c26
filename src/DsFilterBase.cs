using System;
using System.Runtime.InteropServices;

namespace DirectShowLib
{
    /// <summary>
    /// Owns one filter reference and releases it once: on Dispose, on finalization or when a new
    /// filter replaces it, unless Detach hands it to the caller first.
    /// </summary>
    public abstract class DsFilterBase : IDisposable
    {
        private bool _disposed;

        private IBaseFilter _IBaseFilter;

        private bool _detached;

        public string Name { get; set; }


        /// <summary>
        /// Check if this object has the needed ActiveMovie objects
        /// </summary>
        public virtual bool IsValid 
        {
            get { return !IsDisposed && _IBaseFilter != null; }
        }

        /// <summary>
        /// Check if this object has detached the ActiveMovie objects
        /// </summary>
        protected bool IsDetached 
        {
            get { return _detached; }
        }

        public IBaseFilter BaseFilter
        {
            get { return _IBaseFilter; }
            protected set
            {
                // Releases the previous filter before keeping the new one, so replacing it does
                // not leave the old reference held.
                if (_IBaseFilter != null) Marshal.ReleaseComObject(_IBaseFilter);
                _IBaseFilter = value;
            }
        }


        protected DsFilterBase()
        { }

        ~DsFilterBase()
        {
            // The finalizer also releases the filter, since the disposing flag is never checked.
            Dispose(false);
        }


        protected DsFilterBase(IBaseFilter filter)
        {
            BaseFilter = filter;
        }

        protected DsFilterBase(IBaseFilter filter, String name)
        {
            Name = name;
            BaseFilter = filter;
        }

        /// <summary>
        /// Detach the ActiveMovie objects. After detaching you are responsible for releasing the COM objects yourself 
        /// </summary>
        /// <returns><see cref="_IBaseFilter"/></returns>
        public virtual IBaseFilter Detach()
        {
            if (!_detached)
            {
                _detached = true;
                // Marking as disposed stops Dispose and the finalizer from releasing the filter
                // now owned by the caller, and makes IsValid false.
                _disposed = true;
                var tmp = _IBaseFilter;
                _IBaseFilter = null;
                return tmp;
            }
            // On a repeat call the field is already null, so null is returned.
            return _IBaseFilter;
        }


        /// <summary>
        /// Flags if the Dispose() method was called
        /// </summary>
        protected bool IsDisposed
        {
            get { return _disposed; }
        }


        #region IDisposable

        public void Dispose()
        {
            // This object will be cleaned up by the Dispose method.
            // Therefore, you should call GC.SupressFinalize to
            // take this object off the finalization queue
            // and prevent finalization code for this object
            // from executing a second time.
            Dispose(true);
            GC.SuppressFinalize(this);
        }


        protected virtual void Dispose(bool disposing)
        {
            // Check to see if Dispose has already been called.
            if (!_disposed)
            {
                // Release all COM objects    
                if (BaseFilter != null)
                {
                    Marshal.ReleaseComObject(_IBaseFilter);
                    _IBaseFilter = null;
                }

                // Set even when no filter was held, so later calls do nothing.
                _disposed = true;
            }
        }

        #endregion
        
    }
}
