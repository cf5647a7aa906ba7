// Stands in for the IAsyncResult handles of XNA's Guide and StorageDevice calls; these complete at once.
namespace Microsoft.Xna.Framework
{
    using System;
    using System.Threading;

    internal sealed class DoneResult : IAsyncResult
    {
        private readonly ManualResetEvent handle = new ManualResetEvent( true );

        public DoneResult( object value, AsyncCallback callback, object state )
        {
            Value = value;
            AsyncState = state;
            // Runs the callback before the Begin call returns; XNA's real Begin calls complete
            // later.
            if( callback != null )
            {
                callback( this );
            }
        }

        public object Value { get; }
        public object AsyncState { get; }
        public WaitHandle AsyncWaitHandle => handle;
        public bool CompletedSynchronously => true;
        public bool IsCompleted => true;

        public static T Take<T>( IAsyncResult result )
        {
            return (T)( (DoneResult)result ).Value;
        }
    }
}
