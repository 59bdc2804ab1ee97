// Stand-in for Easy Save 3: ES3Settings as the game's interop object, and ES3.Save/Load/DeleteKey keeping each
// file's keys in one JSON file through System.Text.Json (public fields included).
using System;
using System.IO;
using System.Text.Json;
using System.Text.Json.Nodes;

public class ES3Settings : Il2CppSystem.Object
{
    public ES3Settings(IntPtr pointer) : base(pointer) { }
}

public static class ES3
{
    static readonly JsonSerializerOptions Options = new JsonSerializerOptions { IncludeFields = true };

    static JsonObject Read(string filePath) => File.Exists(filePath) ? JsonNode.Parse(File.ReadAllText(filePath)).AsObject() : new JsonObject();

    public static void Save<T>(string key, T value, string filePath)
    {
        JsonObject file = Read(filePath);
        file[key] = JsonSerializer.SerializeToNode(value, Options);
        File.WriteAllText(filePath, file.ToJsonString());
    }

    public static T Load<T>(string key, string filePath, T defaultValue) =>
        Read(filePath).TryGetPropertyValue(key, out JsonNode node) ? node.Deserialize<T>(Options) : defaultValue;

    public static void DeleteKey(string key, string filePath)
    {
        JsonObject file = Read(filePath);
        if (file.Remove(key))
        {
            File.WriteAllText(filePath, file.ToJsonString());
        }
    }
}
