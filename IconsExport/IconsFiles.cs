using System;
using System.Drawing;
using System.Reflection;
using System.Runtime.InteropServices;
using Microsoft.Win32;

namespace IconsExport;

public class IconsFiles
{
    [DllImport("Shell32.dll", EntryPoint = "ExtractIcon")]
    private static extern nint ExtractIcon(nint hinst, string file, int index);

    [DllImport("User32.dll", EntryPoint = "DestroyIcon")]
    private static extern bool DestroyIcon(nint hIcon);

    /// <summary>
    /// Maps a file extension to its shell icon through HKEY_CLASSES_ROOT. The extension key's
    /// default value names a class key. That class key's DefaultIcon default value gives
    /// "file,index". Any missing key or empty value along the way drops through to the built-in
    /// Undefined icon.
    /// </summary>
    public static Icon GetIconByExtencion(string ext)
    {
        var assocKey = Registry.ClassesRoot.OpenSubKey(ext);
        if (assocKey != null)
        {
            var classKeyName = (string)assocKey.GetValue("");
            if (!string.IsNullOrEmpty(classKeyName))
            {
                var typeKey = Registry.ClassesRoot.OpenSubKey(classKeyName);
                string? defIcon = null;
                if (typeKey != null)
                {
                    var iconKey = typeKey.OpenSubKey("DefaultIcon");
                    if (iconKey != null)
                        defIcon = (string)iconKey.GetValue("");
                    else {
                        // With no DefaultIcon, the CurVer default value names another class key,
                        // and only that key's DefaultIcon is tried.
                        var curKey = typeKey.OpenSubKey("CurVer");
                        if (curKey != null)
                        {
                            var curVer = (string)curKey.GetValue("");
                            typeKey = Registry.ClassesRoot.OpenSubKey(curVer);
                            if (typeKey != null)
                            {
                                iconKey = typeKey.OpenSubKey("DefaultIcon");
                                if (iconKey != null)
                                    defIcon = (string)iconKey.GetValue("");
                            }
                        }
                    }
                    if (!string.IsNullOrEmpty(defIcon))
                    {
                        var index = 0;
                        // Splits "file,index" at the last comma, so "app.exe,2" gives "app.exe"
                        // and 2. "app.exe," keeps index 0. A comma at position 0 leaves the whole
                        // string as the file. A non-numeric suffix makes Convert.ToInt32 throw.
                        var commaIndex = defIcon.LastIndexOf(',');
                        string file;
                        if (commaIndex > 0)
                        {
                            file = defIcon[..commaIndex];
                            if (commaIndex < defIcon.Length - 1)
                                index = Convert.ToInt32(defIcon[(commaIndex + 1)..]);
                        }
                        else
                            file = defIcon;

                        // The first module of the calling assembly supplies the instance handle
                        // that ExtractIcon requires.
                        var modules = Assembly.GetCallingAssembly().GetModules();

                        // ExtractIcon returns zero when the file has no icon at that index, which
                        // falls through to the built-in icon. The caller gets a copy that owns its
                        // own handle, so the extracted one is destroyed at once.
                        var hIcon = ExtractIcon(Marshal.GetHINSTANCE(modules[0]), file, index);
                        if (hIcon != IntPtr.Zero)
                        {
                            var icon = (Icon)Icon.FromHandle(hIcon).Clone();
                            DestroyIcon(hIcon);
                            return icon;
                        }
                    }
                }
            }
        }

        // Reached whenever no registry icon was extracted. The bitmap's GetHicon handle gets the
        // same clone-then-destroy treatment, so the returned icon holds its own handle.
        var hUndefined = Properties.Resources.Undefined.GetHicon();
        var undefinedIcon = (Icon)Icon.FromHandle(hUndefined).Clone();
        DestroyIcon(hUndefined);
        return undefinedIcon;
    }
}
