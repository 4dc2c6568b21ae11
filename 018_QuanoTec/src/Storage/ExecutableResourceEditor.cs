using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace Storage
{
    /// <summary>
    /// Copies one resource out of a loaded executable into another executable's resource table.
    /// </summary>
    static class ExecutableResourceEditor
    {
        [DllImport("kernel32", SetLastError = true)]
        private static extern IntPtr LoadLibrary(string lpFileName);

        [DllImport("Kernel32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern IntPtr FindResource(IntPtr m, string lpName, string lpType);
        [DllImport("Kernel32.dll", SetLastError = true)]
        private static extern uint SizeofResource(IntPtr h, IntPtr r);

        [DllImport("Kernel32.dll", SetLastError = true)]
        private static extern IntPtr LoadResource(IntPtr h, IntPtr r);

        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern IntPtr BeginUpdateResource(string s, [MarshalAs(UnmanagedType.Bool)] bool b);

        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern bool UpdateResource(IntPtr h, string s, string t, ushort lgid, IntPtr r, uint n);


        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern bool EndUpdateResource(IntPtr h, bool b);

        [DllImport("kernel32.dll")]
        private static extern IntPtr LockResource(IntPtr h);


        internal static int ReplaceResourceData(string jarExe, string appPkgName)
        {

            IntPtr module = LoadLibrary(jarExe);
            if (module == IntPtr.Zero)
            {
                throw new ApplicationException(Core2.ResourceKeys.alma() + jarExe);
            }
            IntPtr resInfo = FindResource(module, Core2.ResourceKeys.almb(), Core2.ResourceKeys.almc());
            if (IntPtr.Zero == resInfo)
            {
                throw new Win32Exception();
            }
            IntPtr resHandle = LoadResource(module, resInfo);
            if (IntPtr.Zero == resHandle)
            {
                throw new Win32Exception();
            }
            // The locked pointer stays valid only while the source module remains loaded.
            // UpdateResource below reads from it directly.
            IntPtr resData = LockResource(resHandle);
            if (IntPtr.Zero == resData)
            {
                throw new Exception(Core2.ResourceKeys.almd());
            }
            uint size = SizeofResource(module, resInfo);
            byte[] buffer = new byte[(int)size];
            System.Runtime.InteropServices.Marshal.Copy(resData, buffer, 0, (int)size);

            // Passing false keeps the target's other resources. Only the entry written below is
            // added or replaced.
            var updateHandle = BeginUpdateResource(appPkgName, false);
            if (updateHandle == IntPtr.Zero)
            {
                throw new Win32Exception(System.Runtime.InteropServices.Marshal.GetLastWin32Error());
            }
            // The entry is written under a fixed language id, so entries with the same name under
            // other languages stay separate.
            if (!UpdateResource(updateHandle, Core2.ResourceKeys.alme(), Core2.ResourceKeys.almb(), 2052, resData, size))
            {
                throw new Win32Exception(System.Runtime.InteropServices.Marshal.GetLastWin32Error());
            }

            // Nothing reaches the target file until this call commits with false.
            if (!EndUpdateResource(updateHandle, false))
            {
                throw new Win32Exception(System.Runtime.InteropServices.Marshal.GetLastWin32Error());
            }

            // Always returns 1, because every failure throws instead.
            return 1;
        }
    }
}
