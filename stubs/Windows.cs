// Stands in for the Windows Runtime, which runs only on Windows.
using System;
using System.IO;
using System.Threading.Tasks;
using Windows.Storage.Streams;

namespace Windows.Storage
{
    public enum CreationCollisionOption { ReplaceExisting }

    public enum FileAccessMode { ReadWrite }

    public interface IStorageFolder
    {
        Task<StorageFile> CreateFileAsync(string desiredName, CreationCollisionOption options);
        Task<StorageFile> GetFileAsync(string name);
    }

    public record StorageFolder(string Path) : IStorageFolder
    {
        public Task<StorageFile> CreateFileAsync(string desiredName, CreationCollisionOption options)
        {
            // Ignores options and always truncates or creates the file, which matches
            // ReplaceExisting.
            File.Create($"{Path}/{desiredName}").Dispose();
            return GetFileAsync(desiredName);
        }

        public Task<StorageFile> GetFileAsync(string name)
        {
            string path = $"{Path}/{name}";
            return File.Exists(path) ? Task.FromResult(new StorageFile(path)) : throw new FileNotFoundException(path);
        }
    }

    public record StorageFile(string Path)
    {
        public Task<IRandomAccessStream> OpenAsync(FileAccessMode accessMode) => Task.FromResult<IRandomAccessStream>(new RandomAccessStream(File.Open(Path, FileMode.Open)));

        public Task<IRandomAccessStream> OpenReadAsync() => Task.FromResult<IRandomAccessStream>(new RandomAccessStream(File.OpenRead(Path)));
    }

    public static class KnownFolders
    {
        public static StorageFolder PicturesLibrary => new(Environment.GetFolderPath(Environment.SpecialFolder.MyPictures, Environment.SpecialFolderOption.Create));
    }
}

namespace Windows.Storage.Streams
{
    public enum InputStreamOptions { None }

    public interface IRandomAccessStream : IDisposable
    {
        ulong Size { get; }
        void Seek(ulong position);
        Task<byte[]> ReadAsync(byte[] buffer, uint count, InputStreamOptions options);
        Task WriteAsync(byte[] buffer);
    }

    public class RandomAccessStream(Stream stream) : IRandomAccessStream
    {
        public ulong Size => (ulong)stream.Length;

        public void Seek(ulong position) => stream.Position = (long)position;

        /// <summary>
        /// Ignores buffer and options and returns a new array of up to count bytes, unlike the
        /// Windows Runtime, which reads into the given buffer.
        /// </summary>
        public Task<byte[]> ReadAsync(byte[] buffer, uint count, InputStreamOptions options) => Task.FromResult(new BinaryReader(stream).ReadBytes((int)count));

        public Task WriteAsync(byte[] buffer) => stream.WriteAsync(buffer).AsTask();

        public void Dispose() => stream.Dispose();
    }
}

namespace System.Runtime.InteropServices.WindowsRuntime
{
    public static class WindowsRuntimeBufferExtensions
    {
        // Buffers here are byte arrays.
        public static byte[] AsBuffer(this byte[] source) => source;
    }
}
