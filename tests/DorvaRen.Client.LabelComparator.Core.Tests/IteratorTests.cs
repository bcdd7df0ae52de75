/*
 * Checks the iterator used to walk comparison entries: moving both ways with a before-first and an
 * after-last position, adding and removing without losing the current item, and emptiness. Also
 * checks that GetLabelProperties keeps entries of one kind together, and the order of values from
 * IntensityValueWalker.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace DorvaRen.Client.LabelComparator.Core.Tests
{
    public class IteratorTests
    {
        private class Item
        {
            public string Name { get; set; }
        }

        /// <summary>
        /// Builds an iterator over items with the given names, positioned before the first.
        /// </summary>
        private static UpToDateBidirectionalIterator<Item> Iterator(params string[] names)
        {
            return new UpToDateBidirectionalIterator<Item>(names.Select(n => new Item { Name = n }));
        }

        /// <summary>
        /// The whole list as comma-joined names, regardless of position.
        /// </summary>
        private static string Names(UpToDateBidirectionalIterator<Item> iterator)
        {
            return string.Join(",", iterator.GetList().Select(i => i.Name));
        }

        [Fact]
        public void Walk_GoesBothWays_AndSentinelsHaveNoCurrent()
        {
            UpToDateBidirectionalIterator<Item> iterator = Iterator("a", "b");
            Assert.True(iterator.IsBeforeFirst);
            // Neither sentinel position has a current item; reading Current there throws.
            Assert.Throws<IndexOutOfRangeException>(() => iterator.Current);
            Assert.True(iterator.MoveNext());
            Assert.True(iterator.IsFirst);
            Assert.True(iterator.MoveNext());
            Assert.Equal("b", iterator.Current.Name);
            Assert.True(iterator.IsLast);
            Assert.False(iterator.MoveNext());
            Assert.True(iterator.IsAfterLast);
            Assert.Throws<IndexOutOfRangeException>(() => iterator.Current);
            // MoveNext from the after-last position keeps returning false.
            Assert.False(iterator.MoveNext());
            // Moving back from after-last lands on the last item.
            Assert.True(iterator.MovePrevious());
            Assert.True(iterator.MovePrevious());
            Assert.Equal("a", iterator.Current.Name);
            Assert.False(iterator.MovePrevious());
            Assert.True(iterator.IsBeforeFirst);
            Assert.False(iterator.MovePrevious());
        }

        [Fact]
        public void AddAndRemove_KeepTheListAndTheCurrentPosition()
        {
            UpToDateBidirectionalIterator<Item> iterator = Iterator("a", "c");
            iterator.MoveNext();
            iterator.MoveNext();
            // Current is c; b goes in before it and the iterator stays on c.
            iterator.AddBeforeCurrent(new Item { Name = "b" });
            // Add appends at the end without moving the current position.
            iterator.Add(new Item { Name = "d" });
            Assert.Equal("a,b,c,d", Names(iterator));
            Assert.Equal("c", iterator.Current.Name);

            iterator.MoveNext();
            // Removing the last item makes the previous one current.
            iterator.Remove();
            Assert.Equal("a,b,c", Names(iterator));
            Assert.Equal("c", iterator.Current.Name);
            iterator.Remove();
            Assert.Equal("b", iterator.Current.Name);
            iterator.Remove();
            iterator.Remove();
            // The fifth Remove is made on an already empty list and does not throw.
            iterator.Remove();
            Assert.True(iterator.IsEmpty);
            // An emptied list returns the iterator to the before-first position.
            Assert.True(iterator.IsBeforeFirst);
            Assert.Empty(iterator.GetList());

            iterator = Iterator("b");
            // At the before-first position, the new item goes to the front.
            iterator.AddBeforeCurrent(new Item { Name = "a" });
            Assert.Equal("a,b", Names(iterator));
            Assert.True(iterator.MoveNext());
            Assert.Equal("a", iterator.Current.Name);
        }

        [Fact]
        public void IsEmpty_HoldsOnBothSidesOfAnEmptyList()
        {
            UpToDateBidirectionalIterator<Item> iterator = new UpToDateBidirectionalIterator<Item>();
            Assert.True(iterator.IsEmpty);
            // Moving on an empty list leaves it empty.
            iterator.MoveNext();
            Assert.True(iterator.IsEmpty);
            iterator.Add(new Item());
            Assert.False(iterator.IsEmpty);
        }

        [Fact]
        public void GetLabelProperties_KeepsEntriesOfOneTypeTogether()
        {
            string path = TestLabels.Write(@"<Format LabelWidth='60000' LabelHeight='30000'/>
  <Text Name='T1' Width='1000' Height='1000'/><Rectangle Name='R1' Width='1000' Height='1000'/>
  <Text Name='T2' Width='1000' Height='1000'/><Rectangle Name='R2' Width='1000' Height='1000'/><Text Name='T3' Width='1000' Height='1000'/>");
            using (CSLabelGetProperties comparator = TestLabels.NewComparator())
            {
                // Take(5) stops before the fixed groups, such as PageSetup, that follow the
                // objects.
                IEnumerable<string> names = TestLabels.Entries(comparator, path).Take(5).Select(e => e.FirstObject.ObjectName);
                // Texts come before rectangles, and each kind keeps its body order.
                Assert.Equal(new[] { "T1", "T2", "T3", "R1", "R2" }, names);
            }
        }

        [Fact]
        public void IntensityWalker_VisitsTheLevelsInOrder()
        {
            IntensityValueWalker walker = new IntensityValueWalker();
            List<int> values = new List<int>();
            for (int i = 0; i < 15; i++)
            {
                values.Add(walker.Current.Value);
                walker.MoveNext();
            }
            // Each round halves the step and visits the odd multiples: 128 first, then steps of
            // 64, 32 and 16, giving 1 + 2 + 4 + 8 = 15 values.
            Assert.Equal(new[] { 128, 64, 192, 32, 96, 160, 224, 16, 48, 80, 112, 144, 176, 208, 240 }, values);
        }
    }
}
