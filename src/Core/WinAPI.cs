/*
 * Declares kernel32 entry points and the structs marshaled with them, plus two managed helpers:
 * GetFileInformation opens a path through FileStream and asks Windows for its
 * BY_HANDLE_FILE_INFORMATION, and SerializeMessage copies any struct's marshaled form into a byte
 * array. The imports set SetLastError, so after a false or invalid result
 * Marshal.GetLastWin32Error returns the Windows error code.
 */
using System;
using System.Runtime.InteropServices;
using System.IO;
using Microsoft.Win32.SafeHandles;
using System.Runtime.InteropServices.ComTypes;

namespace OutLookEMail2OSS.Core
{
    public static class WinAPI
    {
        /// <summary>
        /// 0x80000000 is larger than int.MaxValue, so unchecked keeps the bit pattern as the
        /// negative int that CreateFile's int parameter expects.
        /// </summary>
        internal const int GENERIC_READ = unchecked((int)0x80000000);
        internal const int FILE_FLAG_BACKUP_SEMANTICS = unchecked((int)0x02000000);
        internal const int OPEN_EXISTING = 3;

        [DllImport("kernel32.dll", SetLastError = true)]
        public static extern bool DeviceIoControl(SafeFileHandle hDevice, uint dwIoControlCode, IntPtr lpInBuffer, uint nInBufferSize, [Out] IntPtr lpOutBuffer, int nOutBufferSize, ref uint lpBytesReturned, IntPtr lpOverlapped);

        /// <summary>
        /// FileMode is passed as the creation disposition; FileMode.Open has the value 3, the same
        /// as OPEN_EXISTING.
        /// </summary>
        [DllImport("kernel32.dll", SetLastError = true)]
        public static extern SafeFileHandle CreateFile(string fileName, int dwDesiredAccess, FileShare dwShareMode, IntPtr securityAttrs_MustBeZero, FileMode dwCreationDisposition, int dwFlagsAndAttributes, IntPtr hTemplateFile_MustBeZero);

        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern bool GetFileInformationByHandle(SafeFileHandle hFile,  out BY_HANDLE_FILE_INFORMATION lpFileInformation);

        /// <summary>
        /// Allocates an unmanaged block of Marshal.SizeOf(T) bytes, has the marshaler write the
        /// struct into it, copies those bytes out and frees the block; the result follows the
        /// marshaled layout, not the managed one.
        /// </summary>
        public static byte[] SerializeMessage<T>(T msg) where T : struct
        {
            int msgSize = Marshal.SizeOf(typeof(T));
            byte[] rawData = new byte[msgSize];
            IntPtr data = Marshal.AllocHGlobal(msgSize);
            Marshal.StructureToPtr(msg, data, true);
            Marshal.Copy(data, rawData, 0, msgSize);
            Marshal.FreeHGlobal(data);

            return rawData;
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct _CRYPT_FILE_INFORMATION
        {
            public int typ;
            public char[] orafilename;
            public BY_HANDLE_FILE_INFORMATION finfo;

            /// <summary>
            /// Allocates size chars for orafilename and leaves typ and finfo zeroed.
            /// </summary>
            public _CRYPT_FILE_INFORMATION(int size)
            {
                typ = 0;
                orafilename = new char[size];
                finfo = new BY_HANDLE_FILE_INFORMATION();
            }
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct BY_HANDLE_FILE_INFORMATION
        {
            public uint FileAttributes;
            public System.Runtime.InteropServices.ComTypes.FILETIME CreationTime;
            public System.Runtime.InteropServices.ComTypes.FILETIME LastAccessTime;
            public System.Runtime.InteropServices.ComTypes.FILETIME LastWriteTime;
            public uint VolumeSerialNumber;
            /// <summary>
            /// The size in bytes is (FileSizeHigh &lt;&lt; 32) | FileSizeLow; for example, High 1
            /// and Low 16 give 4294967312.
            /// </summary>
            public uint FileSizeHigh;
            public uint FileSizeLow;
            public uint NumberOfLinks;
            /// <summary>
            /// FileIndexHigh and FileIndexLow combine the same way into a 64-bit file id, which
            /// together with VolumeSerialNumber identifies the file on its volume.
            /// </summary>
            public uint FileIndexHigh;
            public uint FileIndexLow;
        }

        public static void GetFileInformation(string path, out BY_HANDLE_FILE_INFORMATION info)
        {
            // FileShare.ReadWrite lets the open succeed while other processes have the file open
            // for writing; the handle closes when the using block ends, after the query.
            using (FileStream stream = File.Open(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                GetFileInformationByHandle(stream.SafeFileHandle, out info);
            }
        }

        public struct FILE_OBJECTID_BUFFER
        {
            /// <summary>
            /// ByValArray with SizeConst marshals each array as an inline field of that many bytes
            /// rather than as a pointer.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
            public byte[] ObjectId;

            public Union BirthInfo;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 48)]
            public byte[] ExtendedInfo;

            public struct Union
            {
                [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
                public byte[] BirthVolumeId;

                [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
                public byte[] BirthObjectId;

                [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
                public byte[] DomainId;
            }
        }
    }
}
