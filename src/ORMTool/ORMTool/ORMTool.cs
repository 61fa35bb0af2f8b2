/*
 * Command-line tool that loads an ER model and a property file, then runs one schema operation
 * through DDLGenerator. Main maps four or five arguments onto the constructor, which does all the
 * work. Any exception inside the constructor is caught, and only its stack trace is printed.
 */
using System;
using System.Collections.Generic;
using ORMTool.Orm;
using ORMTool.ERToDB;
using ORMTool.ERToDB.Configuration;
using ORMTool.ERModel;

namespace ORMTool.ORMTool
{
    public class ORMTool
    {
        public ORMTool(string cfgFile, string erdFile, string operation, string export, string writeDDL)
        {
            try
            {
                ERModel.ERModel model = ORMDatabaseInitiator.LoadERModel(erdFile);
                DDLGenerator ddlGen = new DDLGenerator();

                HibernateProperties cfg = new HibernateProperties();
                IDictionary<string, string> cfgs = cfg.LoadProperties(cfgFile);


                bool exportToDatabase = false;

                // Exact, case-sensitive match, so "True" or "TRUE" leaves exportToDatabase false.
                if (export.Equals("true"))
                {
                    exportToDatabase = true;
                }
                else
                {
                    exportToDatabase = false;
                }

                // Operation names are matched case-sensitively. Any other value, such as "create",
                // falls through all three branches, so nothing runs and no message is printed.
                if (operation.Equals("Create")) 
                {
                    ddlGen.createSchema(model, cfgs, writeDDL,exportToDatabase);
                }
                else if (operation.Equals("Drop"))
                {
                    ddlGen.DropSchema(model, cfgs, writeDDL, exportToDatabase);
                }
                else if (operation.Equals("DropAndCreate"))
                {
                    ddlGen.DropAndCreateSchema(model, cfgs, writeDDL, exportToDatabase);
                }
            }
            catch(Exception e){
                // Only the stack trace is written, not the exception message or type.
                Console.WriteLine(e.StackTrace);
            }
        }

        [STAThread]
        public static void Main(string[] args)
        {
            string arg0 = null;
            string arg1 = null;
            string arg2 = null;
            string arg3 = null;
            string arg4 = null;
            if (args.Length == 5)
            {
                arg0 = args[0];
                arg1 = args[1];
                arg2 = args[2];
                arg3 = args[3];
                arg4 = args[4];

                new ORMTool(arg0, arg1, arg2, arg3, arg4);
            }
            else if (args.Length == 4)
            {
                // With four arguments arg4 stays null, so the writeDDL argument reaches the
                // generator as null.
                arg0 = args[0];
                arg1 = args[1];
                arg2 = args[2];
                arg3 = args[3];

                new ORMTool(arg0, arg1, arg2, arg3, arg4);
            }
            else
            {
                Console.WriteLine("<cfg> <erd> <operation \"Create\", \"DropAndCreate\", \"Drop\"> <export :true|false> <writeDDL path>");
            }
        }
    }
}
