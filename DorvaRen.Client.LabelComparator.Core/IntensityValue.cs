namespace DorvaRen.Client.LabelComparator.Core
{
    /// <summary>
    /// A node of the binary tree of colour-channel intensities walked by IntensityValueWalker.
    /// The root is 128 at level 1; the children of a node lie below and above it by an offset that
    /// halves at each level: 64 and 192, then 32, 96, 160, 224, and so on down to the odd values
    /// of level 8. Deeper nodes repeat their parent's value.
    /// </summary>
    public class IntensityValue
    {
        private const int LastLevelWithNewValues = 8;
        private IntensityValue childA;
        private IntensityValue childB;

        public IntensityValue(IntensityValue parent, int value, int level)
        {
            Parent = parent;
            Value = value;
            Level = level;
        }

        public IntensityValue Parent { get; }

        public int Value { get; }

        public int Level { get; }

        /// <summary>
        /// The lower child. Created on first use and then always the same instance, because the
        /// walker finds its way back by comparing references.
        /// </summary>
        public IntensityValue ChildA
        {
            get
            {
                if (childA == null)
                {
                    childA = new IntensityValue(this, Value - ChildOffset, Level + 1);
                }
                return childA;
            }
        }

        /// <summary>
        /// The upper child; created once, like ChildA.
        /// </summary>
        public IntensityValue ChildB
        {
            get
            {
                if (childB == null)
                {
                    childB = new IntensityValue(this, Value + ChildOffset, Level + 1);
                }
                return childB;
            }
        }

        /// <summary>
        /// 64 at level 1, 32 at level 2, ... 1 at level 7, then 0.
        /// </summary>
        private int ChildOffset
        {
            get
            {
                if (Level < 1 || Level >= LastLevelWithNewValues)
                {
                    return 0;
                }
                return 128 >> Level;
            }
        }
    }
}
