using BelneLia.Adb.CsLayer;

namespace BelneLia.Adb.DataModel
{
    /// <summary>
    /// The reaction package manager of a case.
    /// </summary>
    public class AdbAhReactionManager : AdbBase
    {
        /// <summary>
        /// Chemistry sets
        /// </summary>
        public AdbBaseArray<string, AdbChemistrySet> ChemistrySets;

        /// <summary>
        /// Reaction sets
        /// </summary>
        public AdbBaseArray<string, AdbReactionSet> ReactionSets;

        /// <summary>
        /// Reactions
        /// </summary>
        public AdbBaseArray<string, AdbReaction> Reactions;

        /// <summary>
        /// Creates the record of top.
        /// </summary>
        public AdbAhReactionManager(AdbTop top) : base(top)
        {
        }
    }
}
