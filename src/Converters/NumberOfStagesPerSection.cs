/*
 * Finds the first section flagged TRUE in the third argument and works on that section alone. For
 * each subsection it computes a stage count as top position minus bottom position plus one.
 * Positive counts are stored with the top array's identifier for that subsection, and other counts
 * leave the slot unset. When no flag is TRUE, the result holds a single null.
 */
using System.Runtime.InteropServices;
using AdsDataMap;
using BelneLia.Adb.Interfaces;

#pragma warning disable 1591

namespace BelneLia.Adb.DataModel.Converters
{
	[Guid("a572f7a5-abe5-40f9-adb5-cf142f08a763")]
	internal class NumberOfStagesPerSection : ConverterBase
	{
		public override IArgumentData[] Convert(IArgumentData[] leftArgs)
		{
			CheckDebug(leftArgs);

			var result = new IArgumentData[1];

			// We compute the number of stages per section by
			// substraction top and bottom postion value

			var topStagesLoc = leftArgs[0];
			var bottomStagesLoc = leftArgs[1];
			var applyOnFreeWater = leftArgs[2];
			var sectionArrayIndex = 0;
			foreach (var entry in applyOnFreeWater.Values)
			{
				// The match ignores case, so "true" also selects a section; null or non-scalar
				// entries are passed over.
				if (entry != null && entry.IsScalar && string.Equals(entry.sVal, "TRUE", System.StringComparison.CurrentCultureIgnoreCase))
				{
					break;
				}
				else
				{
					sectionArrayIndex++;
				}
			}
			// The index has run to the flag array's length, meaning no TRUE entry, so the one-slot
			// result is returned with a null element.
			if (sectionArrayIndex >= applyOnFreeWater.Length)
			{
				return result;
			}

			// The chosen section's top-position array sets the subsection count, and the bottom
			// array is read at the same positions.
			int numberOfSection = topStagesLoc.ValueAt(sectionArrayIndex).Length;
			ArgumentArrayData stagesPerSection = new ArgumentArrayData(numberOfSection);

			var sectionTopStages = leftArgs[0].ValueAt(sectionArrayIndex);
			var sectionBottomStages = leftArgs[1].ValueAt(sectionArrayIndex);

			for (int numberIndex = 0; numberIndex < numberOfSection; numberIndex++)
			{
				// Example: top 12 and bottom 5 give 12 - 5 + 1 = 8 stages.
				ArgumentIntData stagesCountPerSub = new ArgumentIntData(sectionTopStages.ValueAt(numberIndex).iVal -
				                                                          sectionBottomStages.ValueAt(numberIndex).iVal + 1);

				if (stagesCountPerSub != null)
				{
					int? substractedResult = stagesCountPerSub.iVal;
					// A null count is treated as 0 and, like zero or negative counts, is not
					// stored.
					if ((substractedResult ?? 0) > 0)
					{
						//STOR-259798 - Need to add a different ID for each subtuple
						var identifier = leftArgs[0].ValueAt(sectionArrayIndex).IdAt(numberIndex);
						stagesPerSection.SetIdAndValue(numberIndex, identifier, stagesCountPerSub);
					}
				}
			}

			result[0] = stagesPerSection;
			return result;
		}

		public override IArgumentData[] ConvertBack(IArgumentData[] rightArgs)
		{
			// The converter is custom-made, we don't do anything special for the back conversion. 
			return null;
		}
	}
}
