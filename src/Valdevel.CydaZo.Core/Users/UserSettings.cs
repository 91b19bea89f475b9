/*
 * Stores the user's settings, so far only the culture name, as one JSON file: Get returns empty
 * settings when the file is missing, and Update rewrites the whole file.
 */
using System.IO.Abstractions;
using Valdevel.CydaZo.Core.Applications;

namespace Valdevel.CydaZo.Core.Users;

public record UserSettings
{
    /// <summary>
    /// Null when no culture has been stored.
    /// </summary>
    public string? Culture { get; init; }
}

public interface IUserSettingsRepository
{
    Task<UserSettings> Get();
    Task Update(UserSettings settings);
}

public class UserSettingsJsonRepository(IFileSystem fileSystem, string filePath) : IUserSettingsRepository
{
    private readonly JsonFileRepository<UserSettings> Repository = new(fileSystem, filePath);

    public Task<UserSettings> Get() => Repository.ReadFromFile();

    public Task Update(UserSettings settings) => Repository.WriteToFile(settings);
}
