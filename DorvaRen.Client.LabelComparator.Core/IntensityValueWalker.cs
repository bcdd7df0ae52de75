/*
 * Steps through a binary tree of IntensityValue nodes in level order. Each MoveNext moves to the
 * next node to the right at the same depth, or after a level's rightmost node to the leftmost node
 * one level deeper.
 */
namespace DorvaRen.Client.LabelComparator.Core
{
    public class IntensityValueWalker
    {
        public IntensityValueWalker()
        {
            Current = new IntensityValue(null, 128, 1);
        }
        public IntensityValue Current { get; set; }

        public void MoveNext()
        {
            if (Current.Parent == null)
            {
                Current = Current.ChildA;
                return;
            }

            if (Current.Parent.ChildA == Current)
            {
                Current = Current.Parent.ChildB;
                return;
            }

            // stepsDown counts the levels climbed, so the ChildA descent at the end returns to the
            // depth where the walk started.
            var stepsDown = 1;
            Current = Current.Parent;
            while (Current.Parent != null && Current == Current.Parent.ChildB)
            {
                Current = Current.Parent;
                stepsDown++;
            }
            if (Current.Parent != null)
            {
                Current = Current.Parent.ChildB;
            }
            else
            {
                // Reaching the root means the start was the rightmost node of its level, so one
                // extra step leads one level deeper; from the root's ChildB this gives two ChildA
                // steps.
                stepsDown++;
            }
            for (int i = 0; i < stepsDown; i++)
            {
                Current = Current.ChildA;
            }
        }
    }
}
