/*
 * Chooses a roughness value per element from three parallel lists, with the count taken from
 * leftArgs[0]. A true connect flag yields a real placeholder built from null and an empty string.
 * Otherwise, the specified value from leftArgs[1] is used when it holds a real, and the fallback
 * from leftArgs[2] is used when it does not.
 */
using AdsDataMap;
using BelneLia.Adb.CsLayer;
using BelneLia.Adb.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BelneLia.Adb.DataModel.Converters
{
    /// <summary>
    /// Converter to select a roughness based on connect to wall and whether the value is specified.
    /// </summary>
    [System.Runtime.InteropServices.Guid("0ced72a9-bca9-494f-b1ee-8d876ae1669c")]
    class PsvRoughness1D : ConverterBase
    {
        public override IArgumentData[] Convert(IArgumentData[] leftArgs)
        {
            CheckDebug(leftArgs);

            int parent = leftArgs[0].Values.Count();
            ArgumentArrayData argOut = new ArgumentArrayData(parent);

            for (int i = 0; i < parent; i++)
            {
                bool connect = false;
                if (leftArgs[0].Values.ElementAt(i) != null)
                {
                    connect = leftArgs[0].Values.ElementAt(i).bVal.GetValueOrDefault();
                }

                if (!connect)
                {
                    IArgumentData temp = leftArgs[1].Values.ElementAt(i);
                    if (temp != null && temp.rVal.HasValue)
                    {
                        argOut.SetValue(i, temp);
                        // continue skips the fallback assignment below, so the specified value is
                        // not overwritten.
                        continue;
                    }
                    // The fallback element is stored without any check, even when it is null or
                    // holds no real.
                    argOut.SetValue(i, leftArgs[2].Values.ElementAt(i));
                }
                else
                {
                    argOut.SetValue(i, new ArgumentRealDataOrDefault(null, ""));
                }
            }
            return new IArgumentData[] { argOut };
        }
    }   // class PsvRoughness1D
}
