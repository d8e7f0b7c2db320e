using System;
using System.Collections.Generic;
using System.Linq;

//Defines overrides for the IEnumerable interface that make coding many things easier.
public static class UtilityEnumerableOverrides
{
    //A version of the MinBy() function that works without LINQ.
    //If the dataset is empty, the default value of type T is returned (null for classes) instead of throwing.
    //Evaluation is done in a single pass over the dataset.
    public static T MinBy<T, C>(this IEnumerable<T> sequence, Func<T, C> keySelector)
    {
        //Set flag to seed the evaluation with the required starting framing for any MinBy set. This removes any need for LINQ.
        bool blSeed = true;
        // The seed flag, not default(C), starts the comparison, so an empty sequence returns
        // default(T) and a default key such as 0 never beats the real keys.
        T ttLowest = default(T);
        C ttLowestValue = default(C);
        IComparer<C> comparer = Comparer<C>.Default;

        //Loop through each of the items in the dataset in turn.
        foreach (T item in sequence)
        {
            //If it is the first item in the data set, seed the evaluation with this data, and mark that the loop should no longer seed.
            if (blSeed)
            {
                ttLowest = item;
                // keySelector runs exactly once per item, including the seed.
                ttLowestValue = keySelector(item);
                blSeed = false;
            }
            else
            {
                //Otherwise, compare the current item with the lowest.
                C ttCompareValue = keySelector(item);
                // Strictly less than, so ties keep the earliest item; keys 5, 3, 3 return the item
                // holding the first 3. Comparer<C>.Default orders a null key below any other key.
                if (comparer.Compare(ttCompareValue, ttLowestValue) < 0)
                {
                    //If the item is lower than the lowest, update the lowest and update the basis of the comparison value.
                    ttLowest = item;
                    ttLowestValue = ttCompareValue;
                }
            }
        }

        //Finally return the lowest value.
        return ttLowest;
    }

    //The same as MinBy() but in reverse. Finds the item with the max key value.
    public static T MaxBy<T, C>(this IEnumerable<T> sequence, Func<T, C> keySelector)
    {
        //Set flag to seed the evaluation with the required starting framing for any MaxBy set. This removes any need for LINQ.
        bool blSeed = true;
        T ttHighest = default(T);
        C ttHighestValue = default(C);
        IComparer<C> comparer = Comparer<C>.Default;

        //Loop through each of the items in the dataset in turn.
        foreach (T item in sequence)
        {
            //If it is the first item in the data set, seed the evaluation with this data, and mark that the loop should no longer seed.
            if (blSeed)
            {
                ttHighest = item;
                ttHighestValue = keySelector(item);
                blSeed = false;
            }
            else
            {
                //Otherwise, compare the current item with the highest.
                C ttCompareValue = keySelector(item);
                // Strictly greater than, so the earliest of equal maximum keys wins; keys 2, 8, 8
                // return the item holding the first 8.
                if (comparer.Compare(ttCompareValue, ttHighestValue) > 0)
                {
                    //If the item is higher than the highest, update the highest and update the basis of the comparison value.
                    ttHighest = item;
                    ttHighestValue = ttCompareValue;
                }
            }
        }

        //Finally return the highest value.
        return ttHighest;
    }

    //Finds the array index of the max value in an <IComparable> dataset.
    public static int MaxIndex<T>(this IEnumerable<T> sequence) where T : IComparable<T>
    {
        int nIndexOfMax = -1;
        int nIndex = 0;

        //If the sequence is empty, just return the default value, which is -1.
        if (sequence.Count() == 0)
        {
            // Count(), First() and the loop each enumerate the sequence separately, so it must
            // yield the same items in the same order on every pass.
            return -1;
        }

        //We use the first item in the dataset as the starting value for the comparison.
        var largest = sequence.First();

        //Loop through each item of the sequence to work out which is the largest.
        foreach (var item in sequence)
        {
            //First check if nIndexOfMax is still at -1. If so, we assign the first index without a comparison,
            //otherwise we compare the item against the largest value found so far.
            if (nIndexOfMax < 0 || item.CompareTo(largest) > 0)
            {
                // Ties keep the first index; values 2, 7, 7, 4 give index 1.
                largest = item;
                nIndexOfMax = nIndex;
            }
            // nIndex advances for every item, so it matches the zero-based position in enumeration
            // order.
            nIndex++;
        }
        return nIndexOfMax;
    }

    //Finds the array index of the item with the max key value in a dataset.
    public static int MaxIndexBy<T, C>(this IEnumerable<T> sequence, Func<T, C> keySelector) where T : IComparable<T>
    {
        //If the sequence is empty, just return the default value, which is -1.
        if (sequence.Count() == 0)
        {
            // Count(), First() and both loops below each enumerate the sequence, so it must yield
            // the same items in the same order each time.
            return -1;
        }

        int nIndexOfMax = -1;
        int nIndex = 0;
        C ttHighestValue = default(C);

        //We use the first item in the dataset as the starting value for the comparison.
        var largest = sequence.First();

        //Loop through each item of the sequence to work out which is the largest.
        foreach (var item in sequence)
        {
            //First check if nIndexOfMax is still at -1. If so, we assign the first index without a comparison,
            //otherwise we compare the item against the largest value found so far.
            if (nIndexOfMax < 0 || item.CompareTo(largest) > 0)
            {
                largest = item;
                nIndexOfMax = nIndex;
            }
            nIndex++;
        }

        //Now we pass operation over to the <T,C> set, which will roll over the data 
        //to find the index of the largest key value.
        IComparer<C> comparer = Comparer<C>.Default;

        //Flag for when we first seed the C value with a key, and first index of T.
        bool blSeed = true;
        // Reset because the previous loop left nIndex equal to the item count; without it every
        // returned index would be offset by that count.
        nIndex = 0;

        //Loop through each of the items in the dataset in turn.
        foreach (T item in sequence)
        {
            //If it is the first item in the data set, seed the evaluation with this data, and mark that the loop should no longer seed.
            if (blSeed)
            {
                largest = item;
                // The seed takes index 0, so a non-empty sequence never returns -1.
                nIndexOfMax = nIndex;
                ttHighestValue = keySelector(item);
                blSeed = false;
            }
            else
            {
                //Otherwise, compare the current item with the highest.
                C ttCompareValue = keySelector(item);
                // Equal keys keep the earliest index; keys 4, 9, 9 give index 1.
                if (comparer.Compare(ttCompareValue, ttHighestValue) > 0)
                {
                    //If the item is higher than the highest, update the highest, the basis of the comparison value, and update the max index value.
                    largest = item;
                    nIndexOfMax = nIndex;
                    ttHighestValue = ttCompareValue;
                }
            }
            nIndex++;
        }
        return nIndexOfMax;
    }
}
