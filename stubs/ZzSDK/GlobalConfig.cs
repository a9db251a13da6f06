// Stand-in for the maker's ZzSDK (not available): the settings and the signed-in user that the program reads.
namespace ZzSDK
{
    public class UserInfo
    {
        /// <summary>0 or less: a free user. Nothing here raises it.</summary>
        public int aid;
    }

    public static class GlobalConfig
    {
        public static string softid;
        public static int pid;
        public static UserInfo User = new UserInfo();
    }
}

namespace ZzSDK.Api
{
    public class AppParam
    {
        public string AppKey { get; set; }
        public string AppSecret { get; set; }
    }
}

namespace ZzSDK.Log
{
    public static class ReLog
    {
        public static void Put(string subject, string action)
        {
            System.Console.WriteLine(System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + subject + " " + action);
        }
    }
}
