using NortaLor.Loger;

namespace NORTATRO.PELDEZA.Client.Common
{
    /// <summary>
    /// The client's log: debug lines go to Debug.log, errors to Error.log.
    /// </summary>
    public static class Log
    {
        public static void Debug(string text)
        {
            LogFactory.GetLogger("Debug").Debug(text);
        }

        public static void Error(string text)
        {
            LogFactory.GetLogger("Error").Error(text);
        }
    }
}
