using System.Threading;

namespace report.Helper
{
    /// <summary>
    /// 防止程序多次运行
    /// </summary>
    public class OneInstance
    {
        // Kept for the life of the process: the named mutex marks this instance as the running one.
        private static Mutex mutex;

        /// <summary>
        /// True for the first instance of the given name; false while another process (or an earlier
        /// call in this one) holds it.
        /// </summary>
        public static bool IsFirst(string name)
        {
            bool createdNew;
            Mutex m = new Mutex(true, name, out createdNew);
            if (createdNew)
            {
                mutex = m;
            }
            else
            {
                m.Close();
            }
            return createdNew;
        }
    }
}
