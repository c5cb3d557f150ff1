/*
 * Keeps the program's data as indented JSON files in Folder: Load and Save read and write any such
 * file, and the code list holds rows of tool id, type, name and value. Debug appends a
 * timestamped, typed line to debug.log there.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Obsalin
{
    public static class App
    {
        //the folder of the log file, the code list, the sessions and the lead store
        public static string Folder = AppDomain.CurrentDomain.BaseDirectory;
        public static List<Form> TranslateForms = new List<Form>();
        const string CodeFile = "codes.json";

        public static void Debug(string message, string type)
        {
            File.AppendAllText(Path.Combine(Folder, "debug.log"), $"{DateTime.Now:yyyy-MM-dd HH:mm:ss} [{type}] {message}{Environment.NewLine}");
        }

        public static void IsiListKode(string toolId, int type, string name, string value)
        {
            List<string[]> codes = Load(CodeFile, new List<string[]>());
            // Any row with the same tool id and name is removed first, so each pair keeps only its
            // newest value; the type is not part of that key.
            codes.RemoveAll(c => c[0] == toolId && c[2] == name);
            codes.Add(new[] { toolId, type.ToString(), name, value });
            Save(CodeFile, codes);
        }

        public static string ProsesCode(string toolId, string name)
        {
            // Gives an empty string when no row matches or the code file is missing.
            return Load(CodeFile, new List<string[]>()).Where(c => c[0] == toolId && c[2] == name).Select(c => c[3]).FirstOrDefault() ?? "";
        }

        public static T Load<T>(string file, T empty)
        {
            string path = Path.Combine(Folder, file);
            return File.Exists(path) ? JsonConvert.DeserializeObject<T>(File.ReadAllText(path)) : empty;
        }

        public static void Save(string file, object value)
        {
            File.WriteAllText(Path.Combine(Folder, file), JsonConvert.SerializeObject(value, Formatting.Indented));
        }
    }
}
