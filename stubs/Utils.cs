/* Replaces the GeneXus runtime (GeneXus.Utils, GeneXus.Configuration, GX, GeneXus.Metadata). */
using System;
using System.Collections;
using System.Diagnostics;
using System.Reflection;
namespace GeneXus.Utils
{
   public class StringUtil
   {
      /* %1 ... %9 stand for the parameters */
      public static string Format( string format, params string[] parms )
      {
         for ( int i = parms.Length; i >= 1; i-- )
            format = format.Replace("%" + i, parms[i - 1]);
         return format;
      }

      public static string Trim( string s )
      {
         return s.Trim();
      }
   }

   public class GXUtil
   {
      /* Mono writes the event log to files when MONO_EVENTLOG_TYPE=local:DIR */
      public static void SaveToEventLog( string source, Exception ex )
      {
         EventLog.WriteEntry(source, ex.ToString(), EventLogEntryType.Error);
      }

      /* What a Main does with an exception that escapes: logs and prints it; the exit code is 1 */
      public static int HandleException( Exception ex, string program, string[] args )
      {
         SaveToEventLog(program, ex);
         Console.WriteLine(ex.ToString());
         return 1;
      }
   }
}

namespace GeneXus.Configuration
{
   public class Config
   {
      /* The settings file to read instead of the program's own */
      public static string ConfigFileName { get; set; }

      /* Takes a \config:FILE argument out of args */
      public static void ParseArgs( ref string[] args )
      {
         ArrayList margs = new ArrayList();
         foreach ( string arg in args )
            if ( arg.StartsWith("\\config:") )
               ConfigFileName = arg.Substring(8);
            else
               margs.Add(arg);
         args = (string[])margs.ToArray(typeof(string));
      }
   }
}

namespace GX
{
   public class GXRuntime
   {
      public static int ExitCode { get; set; }
   }
}

namespace GeneXus.Metadata
{
   public class ClassLoader
   {
      /* Loads the assembly by name, creates the type with ctorArgs and calls the method */
      public static void Execute( string assemblyName, string typeName, Object[] ctorArgs, string method, Object[] args )
      {
         Type type = Assembly.Load(assemblyName).GetType(typeName, true);
         type.GetMethod(method).Invoke(Activator.CreateInstance(type, ctorArgs), args);
      }

      public static void Execute( string assemblyName, string nspace, string className, Object[] ctorArgs, string method, Object[] args )
      {
         Execute(assemblyName, nspace + "." + className, ctorArgs, method, args);
      }
   }
}
