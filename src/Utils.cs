/*
 * Holds the database connection string and the caption used on every warning box.
 */
using System;

namespace PritaTec
{
   internal class Utils
   {
      public static String ConnectionString = "Data Source=dbserver.example;Initial Catalog=testowa;User Id=sa;Password=<password>;";
      public static String LibraryName = "SputnikTemplateEditor 2.0";
   }
}
