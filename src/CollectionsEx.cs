namespace Obsalin
{
    public static class CollectionsEx
    {
        public static T First<T>(T[] items)
        {
            return items[0];
        }

        public static T Last<T>(T[] items)
        {
            return items[items.Length - 1];
        }
    }
}
