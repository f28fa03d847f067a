/*
 * Base class for the converters. Its CheckDebug logs "Converting..." with DebugProp.propnum when a
 * debug property is set and the first argument is a resolved path whose TopElementNumber matches
 * DebugProp.argnum.
 */
using BelneLia.Adb.Interfaces;
using AdsDataMap;
using BelneLia.Adb.CsLayer;
using Belnelia.Adb.AdbConfigOptions;

namespace BelneLia.Adb.DataModel
{
    public class ConverterBase : ConverterImplementation
    {
        protected void CheckDebug(IArgumentData[] args)
        {
            if (SimilarDSets.DebugProp != null)
            {
                ArgumentResolvedPathData resPath = args[0] as ArgumentResolvedPathData;
                if (resPath != null)
                {
                    if (SimilarDSets.DebugProp != null
                        && SimilarDSets.DebugProp.argnum == resPath.TopElementNumber)
                    {
                        DebugLog.WriteDebug("Converting... " + SimilarDSets.DebugProp.propnum.ToString());
                    }
                }
            }
        }
    }
}
