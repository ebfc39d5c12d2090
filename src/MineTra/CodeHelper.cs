/*
 * Compiles C# source in memory and builds an instance of a named type from it, returning either
 * that object or the compiler's error collection, so callers must check which one they got.
 */
using System;
using System.CodeDom.Compiler;
using Microsoft.CSharp;

namespace MineTra
{
    public static class CodeHelper
    {
        /// <summary>
        /// Kaynağı bellekte derler ve typeName türünden args ile bir nesne döner; derlenemezse
        /// derleyicinin hata listesini (CompilerErrorCollection) döner.
        /// </summary>
        public static object DerleVeOlustur(string code, string typeName, object[] args)
        {
            using (var derleyici = new CSharpCodeProvider())
            {
                // Only these three assemblies are referenced, so source that uses any other
                // library comes back as compile errors.
                var ayar = new CompilerParameters(new[] { "System.dll", "System.Windows.Forms.dll", "System.Core.dll" })
                {
                    GenerateInMemory = true,
                    GenerateExecutable = false
                };
                CompilerResults sonuc = derleyici.CompileAssemblyFromSource(ayar, code);
                // Warnings alone do not stop creation.
                if (sonuc.Errors.HasErrors) return sonuc.Errors;
                // GetType with true throws if typeName is not in the source, and args must match
                // one of its constructors.
                return Activator.CreateInstance(sonuc.CompiledAssembly.GetType(typeName, true), args);
            }
        }
    }
}
