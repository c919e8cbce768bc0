/*
 * The three logging methods ignore their message and arguments, so calling them has no effect.
 */
namespace Lorrotix.DB
{

    public static class DataBaseLog
    {
        public static void Log(string log, params object[] args)
        {
        }

        public static void LogWarning(string log, params object[] args)
        {
        }
        
        public static void LogError(string log, params object[] args)
        {
        }
    }

}
