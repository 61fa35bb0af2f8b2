/*
 * Reads a key=value text file into a dictionary of NHibernate configuration settings.
 */
using System.Collections.Generic;
using System.IO;

namespace ORMTool.ERToDB.Configuration
{
    public class HibernateProperties
    {
        public IDictionary<string, string> LoadProperties(string cfgFile)
        {
            IDictionary<string, string> properties = new Dictionary<string, string>();
            foreach (string line in File.ReadAllLines(cfgFile))
            {
                // Splits at the first '=' only, so a value may contain '='; a line with no '='
                // gives one part and is skipped.
                string[] pair = line.Split('=', 2);
                if (!line.StartsWith("#") && pair.Length == 2)
                {
                    // Keys and values are trimmed, and a repeated key keeps its last value.
                    properties[pair[0].Trim()] = pair[1].Trim();
                }
            }
            return properties;
        }
    }
}
