using System.IO.Abstractions;
using System.Text.Json;

namespace Valdevel.CydaZo.Core.Applications;

/// <summary>
/// Keeps one value of T as a JSON file. A missing file reads as a new, empty T; writing creates
/// the folder.
/// </summary>
public class JsonFileRepository<T>(IFileSystem fileSystem, string filePath) where T : new()
{
    private static readonly JsonSerializerOptions JsonSerializerOptions = new() { WriteIndented = true };

    public async Task<T> ReadFromFile()
    {
        if (!fileSystem.File.Exists(filePath))
        {
            return new T();
        }

        await using var stream = fileSystem.File.OpenRead(filePath);
        return await JsonSerializer.DeserializeAsync<T>(stream, JsonSerializerOptions) ?? new T();
    }

    public async Task WriteToFile(T value)
    {
        var directory = fileSystem.Path.GetDirectoryName(filePath);
        if (!string.IsNullOrEmpty(directory))
        {
            fileSystem.Directory.CreateDirectory(directory);
        }

        await fileSystem.File.WriteAllTextAsync(filePath, JsonSerializer.Serialize(value, JsonSerializerOptions));
    }
}
