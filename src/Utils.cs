/*
 * Holds the database connection string, read at first from the host's configuration (appSettings
 * key "ConnectionString"), and the caption used on every warning box.
 */
using System;
using System.Configuration;

namespace PritaTec
{
   internal class Utils
   {
      public static String ConnectionString = ConfigurationManager.AppSettings["ConnectionString"];
      public static String LibraryName = "SputnikTemplateEditor 2.0";
   }
}
