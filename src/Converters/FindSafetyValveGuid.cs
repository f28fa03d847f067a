using AdsDataMap;
using BelneLia.Adb.CsLayer;
using BelneLia.Adb.Interfaces;
using System;

namespace BelneLia.Adb.DataModel.Converters
{
    /// <summary>
    /// Converter to find possible safety valves associated with a protected vessel.
    /// </summary>
    [System.Runtime.InteropServices.Guid("d4116100-bb16-4b15-9f90-ff3476275299")]
    class FindSafetyValveGuid : ConverterBase
    {
        /// <summary>
        /// Maps a nested array of relief devices to the same nested shape of GUID strings. Outer
        /// and inner ids are copied across so each position still lines up with the change lines of
        /// the input.
        /// </summary>
        public override IArgumentData[] Convert(IArgumentData[] leftArgs)
        {
            CheckDebug(leftArgs);

            IArgumentData[] tempOutput = new IArgumentData[1];

            //If I'm running the dbtest, the section I'm looking for has not yet been run, so I need to 
            //duplicate the list of installed valves for the output to correlate with the changelines.
            int parent = leftArgs[0].Length;
            ArgumentArrayData argOut = new ArgumentArrayData(parent);

            // We need to iterate over the valve select values list 
            //
            for (int i = 0; i < parent; i++)
            {
                //
                // We have a ArgumentArrayData nested in another ArgumentArrayData
                //
                int lsubMax = leftArgs[0].ValueAt(i).Length;
                ArgumentArrayData arrayOut = new ArgumentArrayData(lsubMax);

                if (lsubMax != 0)
                {
                    //
                    // Execute the conversion on each individual value
                    for (int j = 0; j < lsubMax; j++)
                    {
                        // Each inner scalar must be an AdbSeReliefDevice, because the cast throws
                        // for any other type. The output is its MyGuid in the default string form.
                        ArgumentStringData argValue = new ArgumentStringData( ((AdbSeReliefDevice)leftArgs[0].ValueAt(i).ValueAt(j).ScalarValue).MyGuid.ToString() );
                        string tempId = leftArgs[0].ValueAt(i).IdAt(j);
                        arrayOut.SetIdAndValue(j, tempId, argValue);
                    }
                }
                else
                {
                    // An empty inner list is stored as null, not as an empty array, so consumers
                    // must expect null entries at those positions.
                    arrayOut = null;
                }

                //Set the argument array data at the corresponding change lines position.
                string tempId2 = leftArgs[0].IdAt(i);
                argOut.SetIdAndValue(i, tempId2, arrayOut);
            }

            tempOutput[0] = argOut;
            return tempOutput;
        }

        public override IArgumentData[] ConvertBack(IArgumentData[] rightArgs)
        {
            CheckDebug(rightArgs);
            // Returns a one-element array whose slot is null; no GUIDs are mapped back.
            return new IArgumentData[1];
        }
    }   // class FindSafetyValveGuid
}
