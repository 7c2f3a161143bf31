namespace LinqTools
{
    public static class ArrayTools
    {
        public static int Count<T>(this T[] items)
        {
            return items.Length;
        }
    }
}
