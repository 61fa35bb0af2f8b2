/*
 * Reads an XML file into an ERModel with XmlSerializer, giving DDLGenerator its input.
 */
using System.IO;
using System.Xml.Serialization;

namespace ORMTool.Orm
{
    public class ORMDatabaseInitiator
    {
        public static ERModel.ERModel LoadERModel(string erdFile)
        {
            using (StreamReader reader = new StreamReader(erdFile))
            {
                return (ERModel.ERModel)new XmlSerializer(typeof(ERModel.ERModel)).Deserialize(reader);
            }
        }
    }
}
