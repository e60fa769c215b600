using Newtonsoft.Json;

namespace ContractOne.Domain
{
    public static class SettingsHelpers
    {
        /// <summary>
        /// Add or update app setting "key" parameter with "value" parameter
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="sectionPathKey">Key path, : is operator to drill down in Json</param>
        /// <param name="value"></param>
        public static void AddOrUpdateAppSetting<T>(string sectionPathKey, T value)
        {
            // Any failure to read, parse or write the file is only written to the console; the
            // caller is not told and the file is left as it was.
            try
            {
                // The file next to the running binaries is changed, not a copy in the project
                // folder.
                var filePath = Path.Combine(AppContext.BaseDirectory, "appsettings.json");
                string json = File.ReadAllText(filePath);
                dynamic jsonObj = JsonConvert.DeserializeObject(json);

                // The whole file is parsed and rewritten, so indentation changes to the Indented
                // format on every call.
                SetValueRecursively(sectionPathKey, jsonObj, value);
                string output = JsonConvert.SerializeObject(jsonObj, Newtonsoft.Json.Formatting.Indented);
                File.WriteAllText(filePath, output);
            }
            catch (Exception ex)
            {
                Console.WriteLine("Error writing app settings | {0}", ex.Message);
            }
        }

        // Split sectionPathKey: path by " : " and get the key level and check if contain next level
        // continue this operation until all level of sectionPathKey be covered 
        // update the element
        private static void SetValueRecursively<T>(string sectionPathKey, dynamic jsonObj, T value) 
        {
            // split the string at the first ':' character
            var remainingSections = sectionPathKey.Split(":", 2);

            // Example: "Smtp:Port" sets jsonObj["Smtp"]["Port"]; a key with no ':' sets a
            // top-level entry.
            var currentSection = remainingSections[0];
            if (remainingSections.Length > 1)
            {
                // continue with the procress, moving down the tree
                var nextSection = remainingSections[1];
                // The intermediate section must already exist; only the last key is created if
                // missing.
                SetValueRecursively(nextSection, jsonObj[currentSection], value);
            }
            else
            {
                // we've got to the end of the keys of the tree, so set the sectionPathKey value
                jsonObj[currentSection] = value;
            }
        }

    }
}
