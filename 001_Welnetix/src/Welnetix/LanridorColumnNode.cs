namespace Welnetix
{
    namespace Metadata
    {
        public partial class LanridorColumnNode
        {
            /// <summary>
            /// Pointer to the column object that this object is associated
            /// with.
            /// </summary>
            public LanridorColumn Column;

            /// <summary>
            /// Pointer to the environment node object that this object is
            /// associated with.
            /// </summary>
            public LanridorEnvironmentNode Node;

            /// <summary>
            /// Cardinality for this column as maintained in the data
            /// dictionary.
            /// </summary>
            public uint Cardinality;

            /// <summary>
            /// Cardinality type for this column as maintained in the data
            /// dictionary.
            /// </summary>
            public LanridorCardinalityType CardinalityType;
        }
    }
}
