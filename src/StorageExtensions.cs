/*
 * Copies a random-access stream's full contents into a named file, replacing any existing file,
 * and opens a named file for reading. The Pictures-library and obsolete folder helpers both
 * forward to SaveFileAsync, which reads the whole source into one buffer and writes it out.
 */
using System;
using System.Runtime.InteropServices.WindowsRuntime;
using System.Threading.Tasks;
using Windows.Storage;
using Windows.Storage.Streams;

namespace Dorvelia.Storage
{
    public static class StorageExtensions
    {
        public static async Task<StorageFile> SaveToPicturesLibraryAsync(string fileName, IRandomAccessStream stream)
        {
            StorageFolder folder = KnownFolders.PicturesLibrary;
            return await folder.SaveFileAsync(fileName, stream);
        }

        [Obsolete("use SaveFileAsync method.")]
        public static async Task<StorageFile> SaveToFolderAsync(this IStorageFolder folder, string fileName, IRandomAccessStream stream)
        {
            return await folder.SaveFileAsync(fileName, stream);
        }

        public static async Task<StorageFile> SaveFileAsync(this IStorageFolder folder, string fileName, IRandomAccessStream stream)
        {
            // ReplaceExisting overwrites a same-named file instead of failing.
            StorageFile file = await folder.CreateFileAsync(fileName, CreationCollisionOption.ReplaceExisting);

            using (IRandomAccessStream fileStream = await file.OpenAsync(FileAccessMode.ReadWrite))
            {
                var buffer = new byte[stream.Size].AsBuffer();
                // 書込み前にストリームを先頭に設定
                stream.Seek(0);
                // The returned buffer's Length holds the bytes actually read, so only those bytes
                // are written.
                buffer = await stream.ReadAsync(buffer, (uint)stream.Size, InputStreamOptions.None);
                await fileStream.WriteAsync(buffer);
            }

            return file;
        }

        public static async Task<IRandomAccessStream> LoadFileAsync(this IStorageFolder folder, string fileName)
        {
            StorageFile file = await folder.GetFileAsync(fileName);
            // The caller owns the returned read-only stream and must dispose it.
            return await file.OpenReadAsync();
        }


    }
}
