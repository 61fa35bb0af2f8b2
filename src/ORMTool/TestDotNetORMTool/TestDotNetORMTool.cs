/*
 * Checks that a database can be reached through NHibernate. It builds a driver-based
 * connection-provider settings map from three command-line arguments, opens one connection, closes
 * it at once and prints whether that worked.
 */
using System;
using System.Collections.Generic;
using ORMTool.Orm;
using ORMTool.ERToDB.Configuration;
using ORMTool.ERModel;
using System.Data;
using NHibernate.Connection;

namespace ORMTool.ORMTool
{
    public class TestDotNetORMTool
    {
         public TestDotNetORMTool(string dialect, string connString, string driverClass){
             IDbConnection connection = null;
             IConnectionProvider provider = null;
             IDictionary<string,string> infos = new Dictionary<string,string>();
             // Keys are NHibernate configuration setting names. The provider class is fixed, while
             // dialect, connection string and driver class come from the caller.
             infos.Add("connection.provider", "NHibernate.Connection.DriverConnectionProvider");
             infos.Add("dialect", dialect);
             infos.Add("connection.connection_string", connString);
             infos.Add("connection.driver_class", driverClass);
             try
             {
                 provider = ConnectionProviderFactory.NewConnectionProvider(infos);
                 connection = provider.GetConnection();
                 connection.Close();
             }
             catch (Exception e)
             {
                 // Unwraps one level of wrapping so the underlying cause's message and trace are
                 // shown rather than the wrapper's.
                 Exception ex = (e.InnerException == null) ? e : e.InnerException;
                 Console.WriteLine(ex.Message);
                 Console.WriteLine(ex.StackTrace);
                 Console.WriteLine("Fail to Connect");
                 return;
             }
             Console.WriteLine("Success to Connect");
         }

         public static void Main(string[] args) 
         {
             // Arguments are taken in the order dialect, connection string, driver class.
             new TestDotNetORMTool(args[0], args[1], args[2]);
         }
    }
}
