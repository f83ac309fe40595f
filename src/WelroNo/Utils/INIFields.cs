/*
 * Holds the key names of the key=value lines in library INI sections, which Helper uses both when
 * reading and when writing them.
 */
namespace WelroNo.Utils;

public static class INIFields
{
    public static string libName = "library_name";
    public static string appName = "application_name";
    public static string workDirPath = "work_dir";
    public static string extension = "extension";
    public static string status = "status";
    public static string layerName = "layer_name";
    public static string colour = "colour";
}
