/*
 * Holds two separate Windows helpers: one reads the physical address of an active network adapter,
 * and the other runs a full garbage collection and then trims the process working set.
 */
using System;
using System.Linq;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;

namespace Cynenor_Common.Helper
{
    /// <summary>
    /// 本机网卡地址（在线登录时标识计算机）和进程内存整理
    /// </summary>
    public class MacAddressHelper
    {
        /// <summary>
        /// 第一块在用的以太网或无线网卡的物理地址（如 "00-1A-2B-3C-4D-5E"），没有时返回 ""
        /// </summary>
        public static string GetMacByIpConfig()
        {
            try
            {
                // The adapter chosen is the first active one in the order GetAllNetworkInterfaces
                // returns. With several active adapters, the result can change when adapters come
                // up or go down.
                var nic = NetworkInterface.GetAllNetworkInterfaces()
                    .Where(n => n.OperationalStatus == OperationalStatus.Up
                             && (n.NetworkInterfaceType == NetworkInterfaceType.Ethernet || n.NetworkInterfaceType == NetworkInterfaceType.Wireless80211))
                    .FirstOrDefault();
                if (nic == null)
                    return "";
                byte[] bytes = nic.GetPhysicalAddress().GetAddressBytes();
                // Each byte becomes two uppercase hex digits, and the bytes are joined with '-'.
                return string.Join("-", bytes.Select(b => b.ToString("X2")));
            }
            catch (Exception)
            {
                return "";
            }
        }

        [DllImport("kernel32.dll")]
        private static extern bool SetProcessWorkingSetSize(IntPtr proc, int min, int max);

        /// <summary>
        /// 把进程的工作集交还系统（清空场景后调用）
        /// </summary>
        public static void FlushMemory(IntPtr processHandle)
        {
            GC.Collect();
            GC.WaitForPendingFinalizers();
            try
            {
                // Passing -1 for both sizes asks Windows to remove as many pages as possible from
                // the working set. The collection runs first so that freed managed memory is
                // already released.
                SetProcessWorkingSetSize(processHandle, -1, -1);
            }
            catch (Exception)
            {
            }
        }
    }
}
