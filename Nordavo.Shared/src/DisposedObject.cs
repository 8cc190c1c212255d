/*
 * Implements the dispose pattern for subclasses: Dispose() and the finalizer each set _disposed
 * before calling the overridable Dispose(bool), so repeated Dispose calls do nothing, and an
 * explicit Dispose suppresses finalization.
 */
using System;

namespace Nordavo.Shared
{
    public abstract class DisposedObject : IDisposable
    {
        private bool _disposed;

        public bool IsDisposed
        {
            get
            {
                return _disposed;
            }
        }

        public void Dispose()
        {
            if (!_disposed)
            {
                _disposed = true;
                Dispose(true);
                GC.SuppressFinalize(this);
            }
        }


        ~DisposedObject()
        {
            if (!_disposed)
            {
                _disposed = true;
                Dispose(false);
            }
        }

        /// <summary>
        /// disposing is true when called from Dispose() and false when called from the finalizer.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        { }
    }
}
