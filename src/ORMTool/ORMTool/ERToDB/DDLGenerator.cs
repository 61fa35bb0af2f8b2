/*
 * Turns an ERModel into an in-memory NHibernate XML mapping, then asks NHibernate for drop and/or
 * create scripts in the dialect named by the settings. The three public methods differ only in
 * which scripts they request. The statements can be written to a file, run against the configured
 * database, or both.
 */
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using NHibernate.Connection;
using NHibernate.Dialect;
using ORMTool.ERModel;

namespace ORMTool.ERToDB
{
    public class DDLGenerator
    {
        public void createSchema(ERModel.ERModel model, IDictionary<string, string> cfgs, string writeDDL, bool export)
        {
            Generate(model, cfgs, writeDDL, export, false, true);
        }

        public void DropSchema(ERModel.ERModel model, IDictionary<string, string> cfgs, string writeDDL, bool export)
        {
            Generate(model, cfgs, writeDDL, export, true, false);
        }

        public void DropAndCreateSchema(ERModel.ERModel model, IDictionary<string, string> cfgs, string writeDDL, bool export)
        {
            Generate(model, cfgs, writeDDL, export, true, true);
        }

        private void Generate(ERModel.ERModel model, IDictionary<string, string> cfgs, string writeDDL, bool export, bool drop, bool create)
        {
            NHibernate.Cfg.Configuration configuration = new NHibernate.Cfg.Configuration();
            configuration.SetProperties(cfgs);
            string mapping = "<hibernate-mapping xmlns='urn:nhibernate-mapping-2.2'>";
            foreach (Entity entity in model.Entities)
            {
                mapping += $"<class entity-name='{entity.Name}'>";
                // OrderBy on !PrimaryKey sorts false first, so primary-key columns come before the
                // rest, which keep their order; the mapping schema expects id before property
                // elements.
                foreach (Column column in entity.Columns.OrderBy(column => !column.PrimaryKey))
                {
                    // A column with References becomes a many-to-one to that entity, and its Type
                    // and PrimaryKey are not used; otherwise the key column maps to id and the
                    // rest to property.
                    mapping += column.References != null
                        ? $"<many-to-one name='{column.Name}' entity-name='{column.References}'/>"
                        : $"<{(column.PrimaryKey ? "id" : "property")} name='{column.Name}' type='{column.Type}'/>";
                }
                mapping += "</class>";
            }
            configuration.AddXmlString(mapping + "</hibernate-mapping>");
            Dialect dialect = Dialect.GetDialect(cfgs);
            // Drop statements come first, so with drop and create both set, tables are removed
            // before they are recreated.
            IEnumerable<string> statements = drop ? configuration.GenerateDropSchemaScript(dialect) : new string[0];
            if (create)
            {
                statements = statements.Concat(configuration.GenerateSchemaCreationScript(dialect));
            }
            if (writeDDL != null)
            {
                // The ';' terminator is added only in the file; executed statements are sent
                // without it.
                File.WriteAllLines(writeDDL, statements.Select(statement => statement + ";"));
            }
            if (export)
            {
                // The connection comes from the provider named in the same settings, and
                // statements run one at a time in drop-then-create order.
                using (IDbConnection connection = ConnectionProviderFactory.NewConnectionProvider(cfgs).GetConnection())
                {
                    foreach (string statement in statements)
                    {
                        IDbCommand command = connection.CreateCommand();
                        command.CommandText = statement;
                        command.ExecuteNonQuery();
                    }
                }
            }
        }
    }
}
