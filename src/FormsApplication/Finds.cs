/*
 * Finds the first index, at or after an offset, where a search sequence occurs contiguously in a
 * list or array. Items are compared with Equals, and the scan restarts after each partial match.
 * It returns -1 when there is no match.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace FormsApplication {
    public static class Finds {
        public static int IndexOf<T>(List<T> data, List<T> search, int offset = 0, int count = -1)
        {
            var resultPos = -1;
            // A count of -1 scans to the end; otherwise the scan stops at offset+count, clamped to
            // the data length.
            var limit = count == -1 ? data.Count : Math.Min(data.Count, offset + count);
            var currentList = new List<T>();
            for (var n = offset; n < limit; n++)
            {
                var item = data[n];
                // On a mismatch, n steps back by the matched length, so the loop's n++ retries one
                // past the failed start. For example, data [1,2,1,2,3] with search [1,2,3] resumes
                // at index 1 and then matches at 2.
                if (search[currentList.Count].Equals(item)) currentList.Add(item); else { n -= currentList.Count; currentList.Clear(); }
                if (currentList.Count == search.Count)
                {
                    // n is the last index of the match, so this gives its absolute start.
                    resultPos = n - search.Count + 1;
                    break;
                }
            }
            return resultPos;
        }

        public static int IndexOf<T>(T[] data, T[] search, int offset, int count)
        {
            var resultPos = -1;
            var limit = (count == -1) ? data.Length : Math.Min(data.Length, offset + count);
            var currentList = new List<T>();
            for (var n = offset; n < limit; n++)
            {
                var item = data[n];
                if (search[currentList.Count].Equals(item)) currentList.Add(item); else { n -= currentList.Count; currentList.Clear(); }
                if (currentList.Count == search.Length)
                {
                    resultPos = n - search.Length + 1;
                    break;
                }
            }
            return resultPos;
        }
    }
}
