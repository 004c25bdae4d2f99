/*
 * Evaluates a C# expression given as text by wrapping it in the body of a static method of a
 * generated class, compiling that source into an in-memory assembly and calling the method through
 * reflection. Compiler errors and exceptions thrown by the expression are written to the console
 * and turn into a null result, so null can mean either failure or a genuine null value.
 */
using System;
using System.CodeDom.Compiler;

using Microsoft.CSharp;
using System.Reflection;

namespace DRADANOR.LibDomain.Extensions
{
    /// <summary>
    /// expressao string
    /// </summary>
    public static class ExpressionExtensions
    {
        // expression global
        private const string ExpressionClass = "ExpressionClass";
        // predicado exec
        private const string Execute = "Execute";
        /// <summary>
        /// analize string expression
        /// </summary>
        /// <param name="expression"></param>
        /// <returns>object</returns>
		public static object ParserExpression(this string expression)
		{
            var provider = new CSharpCodeProvider();
            var compiler = provider.CreateCompiler();
            var compilerParams = new CompilerParameters();
            // For "1 + 2" the compiled source is a class whose Execute() returns 1 + 2, so the
            // call yields a boxed int 3.
            compilerParams.GenerateInMemory = true;
            compilerParams.GenerateExecutable = false;
            // ExpressionClass code
            var codeToCompile = 
                "class "+ ExpressionClass + " { "+
                " public static object "+Execute+"() {"+ 
                "  return " + expression + "; } } ";
            //compiler
            CompilerResults results = compiler.CompileAssemblyFromSource(compilerParams, codeToCompile);
            foreach (CompilerError err in results.Errors)//show errors
                System.Console.WriteLine(err.ErrorText);
            return results.Errors.Count > 0 || results.CompiledAssembly == null ? null :
                results.CompiledAssembly.GetType(ExpressionClass) is Type _type ?
                    GetValue() : null;
            //local
            object GetValue()
            {
                object val;
                try
                {
                    MethodInfo mi = _type.GetMethod(Execute);
                    // Both arguments are null because Execute is static and takes no parameters.
                    val = mi.Invoke(null, null);
                }
                catch (Exception err)
                {
                    System.Console.WriteLine(err.Message);
                    val = null;
                }
                return val;
            }
		}
    }
}
