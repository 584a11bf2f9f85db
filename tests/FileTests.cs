/*
 * Checks that FileWriterProxy.Write returns true and replaces a file's whole text, since the
 * shorter second write must leave nothing of the first, and that FileReaderProxy.ReadFile reads it
 * back; where the folder is missing, Write gives false and ReadFile null.
 */
using System.IO;
using SkillEditor;
using Xunit;

/// <summary>Job 17: the SkillEditor file helpers.</summary>
public class FileTests
{
    [Fact]
    public void WriterWritesOverwritesAndReaderReadsBack()
    {
        string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        try
        {
            Assert.True(FileWriterProxy.Write(path, "first, longer"));
            Assert.True(FileWriterProxy.Write(path, "second"));
            using (var reader = FileReaderProxy.ReadFile(path))
                Assert.Equal("second", reader.ReadToEnd());
        }
        finally
        {
            File.Delete(path);
        }
    }

    [Fact]
    public void WriterFailsAndReaderGivesNullWhereThereIsNoFile()
    {
        // The random folder in the path is never created, so neither call can reach the file.
        string missing = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName(), "none.txt");
        Assert.False(FileWriterProxy.Write(missing, "x"));
        Assert.Null(FileReaderProxy.ReadFile(missing));
    }
}
