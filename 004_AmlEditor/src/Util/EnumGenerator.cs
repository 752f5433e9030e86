/*
 * Builds an int-backed enum at run time from a list of names, writes it to TempAssembly.dll, and
 * later loads a type from that file by name. Generate must save the file before EnumType can find
 * the type, and if loading throws, EnumType falls back to string.
 */
using Aml.Editor.Logger;
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Reflection.Emit;

namespace Aml.Editor.Util
{
    public static class EnumGenerator
    {
        public static Type EnumType(string name)
        {
            try
            {
                var myt = Assembly.LoadFrom("TempAssembly.dll");

                return myt.GetType(name);
            }
            catch
            {
                return typeof(string);
            }
        }

        public static void Generate(List<string> names, string typeName)
        {
            try
            {

                var myDomain = AppDomain.CurrentDomain;
                var myAssemblyName = new AssemblyName("TempAssembly");
                // RunAndSave lets the assembly be used in this process and also written to disk by
                // Save.
                var myAb = myDomain.DefineDynamicAssembly(myAssemblyName, AssemblyBuilderAccess.RunAndSave);
                var myModFile = myAb.DefineDynamicModule(myAssemblyName.Name, $"{myAssemblyName.Name}.dll");
                var myEb = myModFile.DefineEnum(typeName, TypeAttributes.Public, typeof(int));

                for (var i = 0; i < names.Count; i++)
                {                    
                    // Values follow list order, so names A and B become A = 0 and B = 1.
                    myEb.DefineLiteral(names[i], i);
                }

                myEb.CreateType();
                myAb.Save($"{myAssemblyName.Name}.dll");
            }
            catch (Exception e)
            {
                LoggerService.GetTextLogger()?.WriteLog(LogLevel.Error, $"Error message: {e.Message}, Stack: {e.StackTrace} ");
            }
        }
    }
}
