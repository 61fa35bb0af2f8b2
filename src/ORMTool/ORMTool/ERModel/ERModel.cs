/*
 * XML-serializable entity-relationship model: Entity elements with a Name attribute, each holding
 * Column elements described entirely by attributes.
 */
using System.Xml.Serialization;

namespace ORMTool.ERModel
{
    public class ERModel
    {
        [XmlElement("Entity")] public Entity[] Entities;
    }

    public class Entity
    {
        [XmlAttribute] public string Name;
        [XmlElement("Column")] public Column[] Columns;
    }

    public class Column
    {
        [XmlAttribute] public string Name;
        [XmlAttribute] public string Type;
        [XmlAttribute] public bool PrimaryKey;
        [XmlAttribute] public string References;
    }
}
