// Stands in for XNA 4.0's Microsoft.Xna.Framework.Storage: real files under $ABAND_STORAGE_DIR or <local app data>/ABand, one subfolder per container.
namespace Microsoft.Xna.Framework.Storage
{
    using System;
    using System.IO;
    using System.Linq;

    public sealed class StorageDevice
    {
        /// <summary>
        /// Always true here, whereas XNA's reports whether the device is still attached.
        /// </summary>
        public bool IsConnected => true;

        public static IAsyncResult BeginShowSelector( PlayerIndex player, AsyncCallback callback, object state )
        {
            // No selector appears: a new device comes back at once, where XNA lets the player pick
            // one.
            return new DoneResult( new StorageDevice(), callback, state );
        }

        public static StorageDevice EndShowSelector( IAsyncResult result )
        {
            return DoneResult.Take<StorageDevice>( result );
        }

        public IAsyncResult BeginOpenContainer( string displayName, AsyncCallback callback, object state )
        {
            string root = Environment.GetEnvironmentVariable( "ABAND_STORAGE_DIR" );
            if( string.IsNullOrEmpty( root ) )
            {
                root = Path.Combine( Environment.GetFolderPath( Environment.SpecialFolder.LocalApplicationData ), "ABand" );
            }
            return new DoneResult( new StorageContainer( Path.Combine( root, displayName ) ), callback, state );
        }

        public StorageContainer EndOpenContainer( IAsyncResult result )
        {
            return DoneResult.Take<StorageContainer>( result );
        }
    }

    public sealed class StorageContainer : IDisposable
    {
        private readonly string folder;

        internal StorageContainer( string folder )
        {
            this.folder = folder;
            Directory.CreateDirectory( folder );
        }

        public bool IsDisposed { get; private set; }

        /// <summary>
        /// The game's names may use backslashes; they become subfolders here.
        /// </summary>
        private string PathOf( string file )
        {
            string relative = file.Replace( '\\', '/' ).TrimStart( '/' ).Replace( '/', Path.DirectorySeparatorChar );
            return Path.Combine( folder, relative );
        }

        public bool FileExists( string file ) => File.Exists( PathOf( file ) );

        public void DeleteFile( string file ) => File.Delete( PathOf( file ) );

        public Stream CreateFile( string file ) => OpenFile( file, FileMode.Create );

        public Stream OpenFile( string file, FileMode mode )
        {
            string path = PathOf( file );
            if( mode != FileMode.Open && mode != FileMode.Truncate )
            {
                Directory.CreateDirectory( Path.GetDirectoryName( path ) );
            }
            return File.Open( path, mode );
        }

        public string[] GetFileNames( string searchPattern = "*" )
        {
            return Directory.GetFiles( folder, searchPattern, SearchOption.AllDirectories )
                .Select( f => Path.GetRelativePath( folder, f ) ).ToArray();
        }

        public void Dispose()
        {
            // Only sets the flag; in XNA, Dispose commits the container's changes to the device.
            IsDisposed = true;
        }
    }
}
