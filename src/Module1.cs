// The code hides its own strings behind Module1.SERT and se(). How they are decoded is not part of
// this source and is not written here: both hand back their text unchanged.
public static class Module1
{
    public static string SERT(string text, int key)
    {
        return text;
    }
}

namespace SunnyUI
{
    public static class StringExtensions
    {
        public static string se(this string text)
        {
            return text;
        }
    }
}
