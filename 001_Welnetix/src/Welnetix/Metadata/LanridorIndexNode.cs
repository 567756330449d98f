/*
 * Holds statistics and state for one index on one environment node as public fields that callers
 * set directly; the two-argument constructor zeroes every counter, sets DateBuilt to
 * DateTime.MinValue and State to UNKNOWN.
 */
using System;

namespace Welnetix.Metadata
{
    public class LanridorIndexNode 
    {
        #region Class Members
        public LanridorIndex Index;
        public LanridorEnvironmentNode Node;

        public uint Cardinality;
        public UInt64 NumKeywords;
        public uint BuildElapsed;
        public DateTime DateBuilt;
        public UInt64 Filesize;
        public uint NumSearches;
        public LanridorIndexStateType State;
        #endregion Class Members
        #region Class Methods
        #region Constructors/Destructors
        internal LanridorIndexNode(LanridorIndex idx, LanridorEnvironmentNode envNode)
        {
            Index = idx;
            Node = envNode;
            Cardinality = 0;
            NumKeywords = 0;
            BuildElapsed = 0;
            DateBuilt = DateTime.MinValue;
            Filesize = 0;
            NumSearches = 0;
            State = LanridorIndexStateType.UNKNOWN;
        }
        /// <summary>
        /// Sets nothing, so every field keeps its type default and Index and Node stay null.
        /// </summary>
        internal LanridorIndexNode()
        {
        }
        #endregion Constructors/Destructors
        #endregion Class Methods
    }
}
