/*
 * Checks the WinAPI wrapper that reads file information for a real temporary file. It also checks
 * that SerializeMessage copies the information struct into bytes in its declared field order.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using OutLookEMail2OSS.Core;
using Xunit;

namespace OutLookEMail2OSS.Tests
{
    public class WinAPITests
    {
        [Fact]
        public void GetFileInformationGivesSizeLinksAndLastWriteTime()
        {
            string path = Path.GetTempFileName();
            try
            {
                File.WriteAllBytes(path, new byte[12345]);

                WinAPI.GetFileInformation(path, out WinAPI.BY_HANDLE_FILE_INFORMATION info);

                // The size is split into two 32-bit halves that are recombined as high << 32 |
                // low; 12345 fits entirely in the low half.
                Assert.Equal(12345L, ((long)info.FileSizeHigh << 32) | info.FileSizeLow);
                Assert.Equal(1u, info.NumberOfLinks);
                // The FILETIME halves are signed ints, so each is cast to uint first, which stops
                // a set sign bit in the low half from filling the high bits.
                long ticks = ((long)(uint)info.LastWriteTime.dwHighDateTime << 32) | (uint)info.LastWriteTime.dwLowDateTime;
                // FILETIME counts 100-nanosecond ticks since 1601 UTC, which is what
                // FromFileTimeUtc expects.
                Assert.Equal(File.GetLastWriteTimeUtc(path), DateTime.FromFileTimeUtc(ticks));
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void SerializeMessageCopiesTheFieldsInOrder()
        {
            var info = new WinAPI.BY_HANDLE_FILE_INFORMATION { FileAttributes = 0x80, FileSizeLow = 12345, NumberOfLinks = 2, FileIndexLow = 99 };

            byte[] raw = WinAPI.SerializeMessage(info);

            Assert.Equal(Marshal.SizeOf(typeof(WinAPI.BY_HANDLE_FILE_INFORMATION)), raw.Length);
            // The struct has 13 four-byte values: attributes, three 8-byte times, serial, size
            // high, size low, links, index high and index low, giving 52 bytes, with size low at
            // offset 36, links at 40 and index low at 48.
            Assert.Equal(52, raw.Length);
            Assert.Equal(0x80u, BitConverter.ToUInt32(raw, 0));
            Assert.Equal(12345u, BitConverter.ToUInt32(raw, 36));
            Assert.Equal(2u, BitConverter.ToUInt32(raw, 40));
            Assert.Equal(99u, BitConverter.ToUInt32(raw, 48));
        }
    }
}
