namespace WelroNo;

using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;

[GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
[DebuggerNonUserCode]
public class Resources
{
    private static global::System.Resources.ResourceManager resourceMan;
    private static CultureInfo resourceCulture;

    internal Resources() { }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public static global::System.Resources.ResourceManager ResourceManager
    {
        get
        {
            if (resourceMan == null)
                resourceMan = new global::System.Resources.ResourceManager("WelroNo.Resources", typeof(Resources).Assembly);
            return resourceMan;
        }
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public static CultureInfo Culture
    {
        get { return resourceCulture; }
        set { resourceCulture = value; }
    }

    public static Bitmap add { get { return (Bitmap)ResourceManager.GetObject("add", resourceCulture); } }
    public static Bitmap add_symbol { get { return (Bitmap)ResourceManager.GetObject("add_symbol", resourceCulture); } }
    public static Bitmap checkmark { get { return (Bitmap)ResourceManager.GetObject("checkmark", resourceCulture); } }
    public static Bitmap denided { get { return (Bitmap)ResourceManager.GetObject("denided", resourceCulture); } }
    public static Bitmap error { get { return (Bitmap)ResourceManager.GetObject("error", resourceCulture); } }
    public static Bitmap fav { get { return (Bitmap)ResourceManager.GetObject("fav", resourceCulture); } }
    public static Bitmap fav_empty { get { return (Bitmap)ResourceManager.GetObject("fav_empty", resourceCulture); } }
    public static Bitmap file_add { get { return (Bitmap)ResourceManager.GetObject("file_add", resourceCulture); } }
    public static Bitmap file_checked { get { return (Bitmap)ResourceManager.GetObject("file_checked", resourceCulture); } }
    public static Bitmap file_delete { get { return (Bitmap)ResourceManager.GetObject("file_delete", resourceCulture); } }
    public static Bitmap file_edit { get { return (Bitmap)ResourceManager.GetObject("file_edit", resourceCulture); } }
    public static Bitmap file_list { get { return (Bitmap)ResourceManager.GetObject("file_list", resourceCulture); } }
    public static Bitmap file_text { get { return (Bitmap)ResourceManager.GetObject("file_text", resourceCulture); } }
    public static Bitmap file_warning { get { return (Bitmap)ResourceManager.GetObject("file_warning", resourceCulture); } }
    public static Bitmap folder { get { return (Bitmap)ResourceManager.GetObject("folder", resourceCulture); } }
    public static Bitmap folder_add { get { return (Bitmap)ResourceManager.GetObject("folder_add", resourceCulture); } }
    public static Bitmap folder_chart { get { return (Bitmap)ResourceManager.GetObject("folder_chart", resourceCulture); } }
    public static Bitmap folder_checked { get { return (Bitmap)ResourceManager.GetObject("folder_checked", resourceCulture); } }
    public static Bitmap folder_edit { get { return (Bitmap)ResourceManager.GetObject("folder_edit", resourceCulture); } }
    public static Bitmap folder_empty { get { return (Bitmap)ResourceManager.GetObject("folder_empty", resourceCulture); } }
    public static Bitmap folder_favorites { get { return (Bitmap)ResourceManager.GetObject("folder_favorites", resourceCulture); } }
    public static Bitmap folder_info { get { return (Bitmap)ResourceManager.GetObject("folder_info", resourceCulture); } }
    public static Bitmap folder_network { get { return (Bitmap)ResourceManager.GetObject("folder_network", resourceCulture); } }
    public static Bitmap folder_remove { get { return (Bitmap)ResourceManager.GetObject("folder_remove", resourceCulture); } }
    public static Bitmap folder_sync { get { return (Bitmap)ResourceManager.GetObject("folder_sync", resourceCulture); } }
    public static Bitmap folder_upload { get { return (Bitmap)ResourceManager.GetObject("folder_upload", resourceCulture); } }
    public static Bitmap folder_warning { get { return (Bitmap)ResourceManager.GetObject("folder_warning", resourceCulture); } }
    public static Bitmap gear { get { return (Bitmap)ResourceManager.GetObject("gear", resourceCulture); } }
    public static Bitmap home { get { return (Bitmap)ResourceManager.GetObject("home", resourceCulture); } }
    public static Bitmap home2 { get { return (Bitmap)ResourceManager.GetObject("home2", resourceCulture); } }
    public static Bitmap info { get { return (Bitmap)ResourceManager.GetObject("info", resourceCulture); } }
    public static string Layer_name_is_missing { get { return ResourceManager.GetString("Layer_name_is_missing", resourceCulture); } }
    public static string Layer_name_wrong { get { return ResourceManager.GetString("Layer_name_wrong", resourceCulture); } }
    public static string Library_name_is_missing { get { return ResourceManager.GetString("Library_name_is_missing", resourceCulture); } }
    public static string Library_Path_is_missing { get { return ResourceManager.GetString("Library_Path_is_missing", resourceCulture); } }
    public static string Library_Path_is_not_exist { get { return ResourceManager.GetString("Library_Path_is_not_exist", resourceCulture); } }
    public static Bitmap page_add { get { return (Bitmap)ResourceManager.GetObject("page_add", resourceCulture); } }
    public static Bitmap rating { get { return (Bitmap)ResourceManager.GetObject("rating", resourceCulture); } }
    public static Bitmap search { get { return (Bitmap)ResourceManager.GetObject("search", resourceCulture); } }
    public static Bitmap sub_blue_delete { get { return (Bitmap)ResourceManager.GetObject("sub_blue_delete", resourceCulture); } }
    public static Bitmap valid { get { return (Bitmap)ResourceManager.GetObject("valid", resourceCulture); } }
    public static Bitmap warning { get { return (Bitmap)ResourceManager.GetObject("warning", resourceCulture); } }
    public static Bitmap windows { get { return (Bitmap)ResourceManager.GetObject("windows", resourceCulture); } }
    public static Bitmap zoom_in { get { return (Bitmap)ResourceManager.GetObject("zoom_in", resourceCulture); } }
    public static Bitmap zoom_out { get { return (Bitmap)ResourceManager.GetObject("zoom_out", resourceCulture); } }
}
