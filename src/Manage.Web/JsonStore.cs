using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web.Hosting;
using Newtonsoft.Json;

namespace Manage.Web
{
    /// <summary>
    /// Keeps each list of records in App_Data/NAME.json. A list that has no file yet starts as a copy of
    /// App_Data/Seed/NAME.json, or empty.
    /// </summary>
    public static class JsonStore
    {
        private static readonly object Gate = new object();

        public static List<T> Load<T>(string name)
        {
            lock (Gate)
            {
                var path = HostingEnvironment.MapPath("~/App_Data/" + name + ".json");
                if (!File.Exists(path))
                {
                    path = HostingEnvironment.MapPath("~/App_Data/Seed/" + name + ".json");
                }
                return File.Exists(path)
                    ? JsonConvert.DeserializeObject<List<T>>(File.ReadAllText(path))
                    : new List<T>();
            }
        }

        /// <summary>The id after the largest in items, 1 for none.</summary>
        public static int NextId<T>(List<T> items, Func<T, int> id)
        {
            return items.Count == 0 ? 1 : items.Max(id) + 1;
        }

        /// <summary>Loads the list, lets change alter it and writes it back, as one step.</summary>
        public static TResult Change<T, TResult>(string name, Func<List<T>, TResult> change)
        {
            lock (Gate)
            {
                var items = Load<T>(name);
                var result = change(items);
                File.WriteAllText(HostingEnvironment.MapPath("~/App_Data/" + name + ".json"),
                    JsonConvert.SerializeObject(items, Formatting.Indented));
                return result;
            }
        }
    }
}
