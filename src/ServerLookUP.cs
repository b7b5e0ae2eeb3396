/*
 * Maps S7 data type names to OPC canonical variant type names through a fixed table, and throws
 * for any name outside it.
 */
using System;
using System.Collections.Generic;

namespace OPCScout.DataModel.Model
{
    public static class ServerLookUP
    {
        public static class DataTypes
        {
            /// <summary>
            /// Keys use the default case-sensitive comparer, so "int" is not found. Several S7
            /// types share one canonical type; for example, DT and DATE both give VT_DATE.
            /// </summary>
            private static readonly Dictionary<string, string> m_CanonicalTypes = new Dictionary<string, string>
            {
                { "X", "VT_BOOL" },
                { "B", "VT_UI1" },
                { "CHAR", "VT_I1" },
                { "W", "VT_UI2" },
                { "INT", "VT_I2" },
                { "DWORD", "VT_UI4" },
                { "DINT", "VT_I4" },
                { "REAL", "VT_R4" },
                { "STRING", "VT_BSTR" },
                { "DT", "VT_DATE" },
                { "TIME", "VT_I4" },
                { "TOD", "VT_UI4" },
                { "DATE", "VT_DATE" },
                { "S5TIMEBCD", "VT_UI2" },
            };

            /// <summary>
            /// Returns the OPC canonical data type of an S7 data type; an unknown type throws.
            /// </summary>
            public static string ConvertDataType(string dataType)
            {
                string canonicalType;
                // A null dataType makes TryGetValue itself throw ArgumentNullException rather than
                // the ArgumentException below.
                if (!m_CanonicalTypes.TryGetValue(dataType, out canonicalType))
                {
                    throw new ArgumentException(string.Format("The data type ({0}) has no canonical type", dataType));
                }
                return canonicalType;
            }
        }
    }
}
