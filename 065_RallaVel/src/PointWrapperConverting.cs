using System;
using System.Collections.Generic;
using System.Linq;

namespace RallaVel
{
    /// <summary>
    /// Describes a sub point while a point is being converted to a new type
    /// </summary>
    class PointWrapperConverting
    {
        public byte Address;
        public point_data.EnumPointType PointType;
        public byte SubAddress;
        public string PointTypeAltText;
        public point_data.EnumPointFunction Function;
        public string PointFunctionAltText;
        public List<string> Functions;

        /// <summary>
        /// If the function is not one of the available functions, fall back to the first available one
        /// </summary>
        public void MakeFunctionValidIfNotValid()
        {
            // With no function list there is nothing to check against, so the function stays as
            // is.
            if (Functions == null)
                return;

            string functionName = PointFunctionLookup.FunctionDict[Function];
            if (!Functions.Contains(functionName))
                Function = PointFunctionLookup.FunctionDictReverse[Functions.ElementAt(0)];
        }
    }
}
