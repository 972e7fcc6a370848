// Stands in for Java.Lang of Xamarin.Android: the base class of every Android object.
using System;

namespace Java.Lang
{
    /// <summary>
    /// Base of the Android objects; Dispose only marks the object as released.
    /// </summary>
    public class Object : IDisposable
    {
        public bool IsDisposed { get; private set; }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            IsDisposed = true;
        }
    }
}
