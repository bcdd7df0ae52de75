using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace DorvaRen.Client.LabelComparator.Core
{
    /// <summary>
    /// Hands out outline colours that differ from each other. For each intensity of the walk
    /// (128, 64, 192, 32, 96, ...) it first offers the pure and mixed channel combinations
    /// (red, green, blue, yellow, magenta, cyan, grey) before moving to the next intensity.
    /// </summary>
    public class UniqueColorGenerator
    {
        // Level 8 holds the last new intensities (the odd values); deeper levels repeat them.
        private const int LastIntensityLevel = 8;

        private readonly IntensityValueWalker walker = new IntensityValueWalker();
        private readonly Queue<Color> candidates = new Queue<Color>();
        private bool isCurrentIntensityUsed;
        private bool isWalkFinished;
        private int fallbackArgb;

        /// <summary>
        /// Returns a colour that is neither black nor white nor in usedColors (compared by ARGB
        /// value), and adds it to usedColors.
        /// </summary>
        public Color NextColor(List<Color> usedColors)
        {

            var used = new HashSet<int>(usedColors.Select(c => c.ToArgb()));
            used.Add(Color.Black.ToArgb());
            used.Add(Color.White.ToArgb());

            Color color = NextFromWalk(used) ?? NextFromFallback(used);
            usedColors.Add(color);
            return color;
        }

        private Color? NextFromWalk(HashSet<int> used)
        {
            while (!isWalkFinished)
            {
                while (candidates.Count > 0)
                {
                    Color candidate = candidates.Dequeue();
                    if (!used.Contains(candidate.ToArgb()))
                    {
                        return candidate;
                    }
                }

                // The root intensity is used first; every later intensity comes from one step of
                // the walk.
                if (isCurrentIntensityUsed)
                {
                    walker.MoveNext();
                }
                isCurrentIntensityUsed = true;

                if (walker.Current.Level > LastIntensityLevel)
                {
                    isWalkFinished = true;
                }
                else
                {
                    EnqueueCombinations(walker.Current.Value);
                }
            }
            return null;
        }

        private void EnqueueCombinations(int intensity)
        {
            int v = Math.Max(0, Math.Min(255, intensity));
            candidates.Enqueue(Color.FromArgb(v, 0, 0));
            candidates.Enqueue(Color.FromArgb(0, v, 0));
            candidates.Enqueue(Color.FromArgb(0, 0, v));
            candidates.Enqueue(Color.FromArgb(v, v, 0));
            candidates.Enqueue(Color.FromArgb(v, 0, v));
            candidates.Enqueue(Color.FromArgb(0, v, v));
            candidates.Enqueue(Color.FromArgb(v, v, v));
        }

        /// <summary>
        /// Once every intensity of the walk is spent, the remaining colours are taken in RGB order.
        /// </summary>
        private Color NextFromFallback(HashSet<int> used)
        {
            while (fallbackArgb < 0xFFFFFF)
            {
                fallbackArgb++;
                Color candidate = Color.FromArgb((fallbackArgb >> 16) & 0xFF, (fallbackArgb >> 8) & 0xFF, fallbackArgb & 0xFF);
                if (!used.Contains(candidate.ToArgb()))
                {
                    return candidate;
                }
            }
            throw new InvalidOperationException("No unused colour is left.");
        }
    }
}
