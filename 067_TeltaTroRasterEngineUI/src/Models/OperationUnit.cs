using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace TeltaTro.RasterEngine.UI.Models
{
    /// <summary>
    /// Provides Operation Unit class.
    /// Receives MethodInfo in the constructor and initialize the unit with parameters object pointing to method parameters.
    /// </summary>
    public class OperationUnit
    {
        /// <summary>
        /// Receives Method info and creates an empty parameter array sized to the method's parameters
        /// </summary>
        /// <param name="m">Reflection method info</param>
        public OperationUnit(MethodInfo m)
        {
            method = m;
            // The array length matches the method's parameter count and every slot starts as null;
            // callers fill it by position before invoking, and a parameterless method gets an
            // empty array, not null.
            parameters = new object[m.GetParameters().Count()];
        }
        /// <summary>
        /// Holds method info for this Operation Unit
        /// </summary>
        public MethodInfo method { get; set; }

        /// <summary>
        /// It returns all the parameters in the form of object for this operation unit. 
        /// </summary>
        public object[] parameters { get; set; }

        /// <summary>
        /// It returns action to be executed after the computation in UI thread
        /// </summary>
        public Action FinalizationAction { get; set; }
        
        /// <summary>
        /// It returns the modified parameters of Finalization action in the form of list.
        /// </summary>
        public List<object> FinalizationParameters { get; set; }
    }
}
