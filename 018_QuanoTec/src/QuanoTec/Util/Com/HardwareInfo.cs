/*
 * Gathers identifying details of the local machine: the DNS host name and the physical addresses
 * of active IPv4 network adapters, formatted as text. The MAC routine uses the .NET
 * NetworkInformation API for adapter discovery and filtering. The NetBIOS region declares interop
 * structs whose sequential field layouts mirror a network control block and its result buffers,
 * plus the native Netbios entry point that takes such a block by reference.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using Core2;

namespace QuanoTec.Util.Com
{
    /// <summary>
    /// 获取计算机硬件信息
    /// </summary>
    public class HardwareInfo
    {
        internal List<string> GetWmiAddresses()
        {
            return new List<string>();
        }

        internal List<string> GetBoardSerials()
        {
            return new List<string>();
        }

        /// <summary>
        /// 获取机器名
        /// </summary>
        /// <returns>机器名</returns>
        internal string GetComputerName()
        {
            // Dns.GetHostName returns the local host name as the resolver reports it, with no
            // network lookup of other hosts.
            return Dns.GetHostName();
        }

        #region NetBIOS
        /// <summary>
        /// NetBIOS 常量
        /// </summary>
        public enum NCBCONST
        {
            NRC_GOODRET = 0x00, // 成功返回
            NCBRESET = 0x32,//50 NETBIOS 指令：NCB RESET
            NCBASTAT = 0x33,//51 NETBIOS 指令：NCB ASTAT
            NCBENUM = 0x37,//55 NETBIOS 指令：NCB ENUM
            /// <summary>
            /// These three members are sizes, not commands: the structs below cast them to int for
            /// their fixed marshalled array lengths, so changing one changes the native layout.
            /// </summary>
            NCBNAMSZ = 16,//名称长度为16 BYTE
            MAX_LANA = 254,//网卡最大数量
            NUM_NAMEBUF = 30,//默认名称缓存个数
        }

        /// <summary>
        /// 适配器状态
        /// </summary>
        internal struct AdapterStatus
        {

            /// <summary>
            /// Marshalled inline as exactly six bytes; every field below must keep its width and
            /// order, since the struct's sequential layout has to match the native status block
            /// byte for byte.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            internal byte[] AdapterAddress;
            internal byte RevMajor;
            internal byte Reserved0;
            internal byte AdapterType;

            internal byte RevMinor;

            internal ushort Duration;
            internal ushort FrameRecvErrors;

            internal ushort FrameXmitErrors;
            internal ushort IFrameRecvErrors;
            internal ushort XmitAborts;

            /// <summary>
            /// These two counters are 32-bit while their neighbours are 16-bit; those widths fix
            /// the offset of each later field.
            /// </summary>
            internal uint XmitSuccess;
            internal uint RecvSuccess;

            internal ushort IFrameXmitErrors;
            internal ushort RecvBuffUnavail;
            internal ushort T1Timeouts;
            internal ushort TiTimeouts;

            internal uint Reserved1;

            internal ushort FreeNcbs;
            internal ushort MaxCfgNcbs;
            internal ushort MaxNcbs;
            internal ushort Reserved2;
            internal ushort PendingSessions;
            internal ushort MaxPendingSessions;
            internal ushort MaxTotalSessions;
            internal ushort SessionDataPackets;
            internal ushort Reserved3;
            internal ushort Reserved4;
        }

        /// <summary>
        /// NCB ASTAT 命令返回信息
        /// </summary>
        internal struct AdapterStatusResult
        {
            internal AdapterStatus Header;
            /// <summary>
            /// Thirty name entries follow the header inline, so a buffer for an ASTAT reply must be
            /// at least the marshalled size of this whole struct.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = (int)NCBCONST.NUM_NAMEBUF)]
            internal NameBuffer[] Names;
        }

        /// <summary>
        /// LANA_ENUM (NCB ENUM 命令返回的网卡号对象)
        /// </summary>
        internal struct LanaEnumeration
        {
            internal byte LanaCount;
            /// <summary>
            /// LanaCount tells how many leading entries of this 254-byte array are valid; the rest
            /// are padding.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = (int)NCBCONST.MAX_LANA)]
            internal byte[] LanaNumbers;
        }

        /// <summary>
        /// 获取名字结果类
        /// </summary>
        internal struct NameBuffer
        {
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = (int)NCBCONST.NCBNAMSZ)]
            internal byte[] Name;
            internal byte NameNumber;
            internal byte NameFlags;
        }

        /// <summary>
        /// 网络基本输入／输出系统                         
        /// （Network Basic Input Output System,NetBIOS）
        /// </summary>
        internal struct NetbiosCommand
        {
            /// <summary>
            /// Netbios 命令
            /// </summary>
            internal byte Command;

            /// <summary>
            /// 返回值
            /// </summary>
            internal byte ReturnCode;

            /// <summary>
            /// 本地会话编号
            /// </summary>
            internal byte LocalSessionNumber;

            /// <summary>
            /// 名称编号
            /// </summary>
            internal byte NameNumber;

            /// <summary>
            /// 指向消息缓冲区的指针
            /// </summary>
            internal IntPtr BufferPointer;

            /// <summary>
            /// 消息缓冲区长度
            /// </summary>
            internal ushort BufferLength;

            /// <summary>
            /// 呼叫名
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = (int)NCBCONST.NCBNAMSZ)]
            internal byte[] CallName;

            /// <summary>
            /// 本端呼叫名
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = (int)NCBCONST.NCBNAMSZ)]
            internal byte[] OwnName;

            /// <summary>
            /// 接收超时时间
            /// </summary>
            internal byte ReceiveTimeout;

            /// <summary>
            /// 发送超时时间
            /// </summary>
            internal byte SendTimeout;

            /// <summary>
            /// 完成回调例程
            /// </summary>
            internal IntPtr PostRoutine;

            /// <summary>
            /// 在局域网适配器 (LAN adapter number)
            /// </summary>
            internal byte LanaNumber;

            /// <summary>
            /// 命令完成标志
            /// </summary>
            internal byte CommandComplete;

            /// <summary>
            /// 保留字段
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = (int)NCBCONST.NCBNAMSZ - 6)]
            internal byte[] Reserved;

            /// <summary>
            /// 事件句柄
            /// </summary>
            internal IntPtr EventHandle;
        }

        internal class NetbiosNative
        {
            /// <summary>
            /// Passes the control block by reference so the native side can fill ReturnCode and the
            /// memory at BufferPointer; the native return value arrives as a char and can be
            /// compared with NRC_GOODRET.
            /// </summary>
            [DllImport("NETAPI32.DLL", EntryPoint = "Netbios")]
            internal static extern char Netbios(ref NetbiosCommand p0);
        }

        #endregion

        #region 获取MAC地址

        /// <summary>
        /// 获取全部已启用、非回环且带IPv4地址的网卡Mac地址
        /// </summary>
        public List<string> GetMacAddress()
        {
            List<string> lstMac = new List<string>();

            // Separator placed between the byte pairs of each address, taken from the resource
            // table.
            string sMacSpilt = ResourceKeys.aiyi();
            NetworkInterface[] adapters = NetworkInterface.GetAllNetworkInterfaces();
            // Either no adapters or a null array gives an empty list rather than null.
            if (adapters == null || adapters.Length < 1)
                return lstMac;

            foreach (NetworkInterface adapter in adapters)
            {
                // Loopback adapters and any adapter whose status is not Up are skipped, so
                // disabled, disconnected or dormant adapters contribute nothing.
                if ((adapter.NetworkInterfaceType == NetworkInterfaceType.Loopback) ||
                    (adapter.OperationalStatus != OperationalStatus.Up))
                    continue;

                bool isUnicastAddress = false;
                // An adapter qualifies once any unicast address is IPv4; one carrying only IPv6
                // addresses is skipped.
                foreach (var item in adapter.GetIPProperties().UnicastAddresses)
                {
                    if (item.Address.AddressFamily == AddressFamily.InterNetwork)
                    {
                        isUnicastAddress = true;
                        break;
                    }
                }

                if (!isUnicastAddress) continue;


                // Each byte is formatted with a resource-supplied format string and the pieces are
                // joined by the separator, so a six-byte address yields six pieces and five
                // separators; an adapter with no physical address adds an empty string.
                byte[] addressByte = adapter.GetPhysicalAddress().GetAddressBytes();
                List<string> aryConjunction = new List<string>();
                for (int i = 0; i < addressByte.Length; i++)
                {
                    aryConjunction.Add(addressByte[i].ToString(ResourceKeys.anhs()));
                }
                // Entries follow adapter enumeration order, and adapters sharing an address
                // produce duplicate entries.
                lstMac.Add(string.Join(sMacSpilt, aryConjunction));
            }

            return lstMac;
        }
        #endregion
    }
}
