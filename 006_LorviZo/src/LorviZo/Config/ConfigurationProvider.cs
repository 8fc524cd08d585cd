using PelvaVo.StaticLib;
using System.IO;
using System.Reflection;
using System.Text.Json;


namespace LorviZo.Config;

public static class ConfigurationProvider
{
    // CONFIGURATON FLAGS ARE STORED HERE.
    //  it is beneficial to have it in a library instead of individual projects,
    // because many of the flags are useful in loading server_config.json which is done in here anyway,
    // as well as other related logic,
    // once server_config has been read, it is then up to each project to choose their required configurations and use the logic here
    // for loading that configuration

    public static bool EnableLocalDb { get; set; } = true;// since all ofline content now becomes unusable and disabled if online db is being used
                                                          // i am setting it as default to be used in the client lib

    public static string ProcessPath
    {
        // Throws when the entry assembly or its directory is unavailable, such as when the app is
        // single-file bundled.
        get
        {
            string? executableAtLocation = Assembly.GetEntryAssembly()?.Location;

            if (executableAtLocation == null)
            {
                throw new Exception("Could not get .exe file path");
            }

            return Path.GetDirectoryName(executableAtLocation) ?? throw new Exception("Could not get .exe file path");
        }
    }

    /// <summary>
    /// Stays null until ApplyConfiguration or SetServerUrl runs, so read it only after startup.
    /// </summary>
    public static string ServerUrl { get; private set; } = null!;

    public static void SetServerUrl(string url)
    {
        ServerUrl = url;
    }

    public static AppEnvMode AppEnvMode { get; set; }

    /// <summary>
    /// Sets the server URL from the mode and platform; Web gets its own host in every mode.
    /// </summary>
    public static void ApplyConfiguration(AppEnvMode mode, AppPlatform platform)
    {
        AppEnvMode = mode;
        // Relative path, so it is resolved against the working directory, not ProcessPath.
        var configPath = "CtConfig/server_config.json";

        // Stays empty if the mode matches none of the branches below.
        var connectionUrl = string.Empty;
        if (mode == AppEnvMode.Dev)
        {
            if (platform == AppPlatform.Desktop && File.Exists(configPath))
            {
                var jsonFile = File.ReadAllText(configPath);
                JsonDocument doc = JsonDocument.Parse(jsonFile);
                JsonElement root = doc.RootElement;
                // Throws if serverUrl is missing; only a JSON null falls back to the default port.
                root = root.GetProperty("serverUrl");
                connectionUrl = root.GetString() ?? "http://localhost:18940";
            }
            else if (platform == AppPlatform.Web)
            {
                connectionUrl = "http://localhost:18941";
            }
            else
            {
                // Non-Web dev without a config file uses the same default as a null serverUrl.
                connectionUrl = "http://localhost:18940";
            }

        }
        else if (mode == AppEnvMode.Test)
        {
            if (platform == AppPlatform.Web)
            {
                connectionUrl = "https://testhttpapi.ledgerhub.example";
            }
            else
            {
                connectionUrl = "https://testapi.ledgerhub.example";
            }
        }
        else if (mode == AppEnvMode.Prod)
        {
            if (platform == AppPlatform.Web)
            {
                connectionUrl = "https://httpapi.ledgerhub.example";
            }
            else
            {
                connectionUrl = "https://api.ledgerhub.example";
            }
        }
        Console.WriteLine("INIT APP SERVER URL: " + connectionUrl + "\n");
        SetServerUrl(connectionUrl);
    }
}
