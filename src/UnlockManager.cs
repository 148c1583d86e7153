/*
 * Marked Serializable so the array of indexes can be serialized as a field.
 */
using System;

[Serializable]
public class ArrayIndexes
{
    public int[] indexes;
}
