/*
 * Writes an account-prefixed message to debug.log as Info.
 */
namespace Obsalin
{
    public static class FrmMenu
    {
        public static void AppendLog(string account, string message)
        {
            App.Debug(account + ": " + message, "Info");
        }
    }
}
