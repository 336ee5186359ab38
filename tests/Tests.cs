/*
 * Checks the Dorvelia.Storage extensions on the stub storage types: a save replaces an existing
 * file and loads back byte for byte, and a Pictures library save lands on disk.
 */
#:package xunit.v3@3.2.2
#:project ../src
using Dorvelia.Storage;
using Windows.Storage;
using Windows.Storage.Streams;
using Xunit;

public class StorageExtensionsTests
{
    /// <summary>
    /// The position starts at the end, so the tests pass only if saving reads the stream from its
    /// start.
    /// </summary>
    static IRandomAccessStream AtEnd(byte[] bytes) => new RandomAccessStream(new MemoryStream(bytes) { Position = bytes.Length });

    [Fact]
    public async Task SavedFileReplacesOlderAndLoadsBack()
    {
        var folder = new StorageFolder(Directory.CreateTempSubdirectory().FullName);
        // This file is longer than three bytes, so getting exactly three back shows that saving
        // truncates it.
        File.WriteAllText($"{folder.Path}/a", "older, longer");
        await folder.SaveFileAsync("a", AtEnd([1, 2, 3]));

        using var loaded = await folder.LoadFileAsync("a");
        byte[] bytes = await loaded.ReadAsync(new byte[loaded.Size], (uint)loaded.Size, InputStreamOptions.None);
        Assert.Equal([1, 2, 3], bytes);
        await Assert.ThrowsAsync<FileNotFoundException>(() => folder.LoadFileAsync("b"));
    }

    [Fact]
    public async Task SavesIntoPicturesLibrary()
    {
        string path = $"{KnownFolders.PicturesLibrary.Path}/{Guid.NewGuid()}";
        await StorageExtensions.SaveToPicturesLibraryAsync(Path.GetFileName(path), AtEnd([4, 5]));
        Assert.Equal([4, 5], File.ReadAllBytes(path));
        File.Delete(path);
    }
}
