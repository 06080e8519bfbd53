/* Stand-in for kernel32's GetFileInformationByHandle (Linux has no kernel32): fills
   BY_HANDLE_FILE_INFORMATION from fstat on the file descriptor that Mono keeps in a FileStream's
   SafeFileHandle. `dotnet build` of src/ compiles it to libkernel32.so beside the assembly, and
   the Mono dllmap in OutLookEMail2OSS.dll.config maps kernel32.dll to it. */
#include <stdint.h>
#include <sys/stat.h>

typedef struct { uint32_t dwLowDateTime, dwHighDateTime; } FILETIME;

typedef struct {
    uint32_t FileAttributes;
    FILETIME CreationTime, LastAccessTime, LastWriteTime;
    uint32_t VolumeSerialNumber, FileSizeHigh, FileSizeLow, NumberOfLinks, FileIndexHigh, FileIndexLow;
} BY_HANDLE_FILE_INFORMATION;

/* 100-nanosecond ticks since 1601-01-01. */
static FILETIME to_filetime(struct timespec t)
{
    uint64_t ticks = ((uint64_t)t.tv_sec + 11644473600ULL) * 10000000ULL + (uint64_t)t.tv_nsec / 100;
    FILETIME f = { (uint32_t)ticks, (uint32_t)(ticks >> 32) };
    return f;
}

int GetFileInformationByHandle(intptr_t handle, BY_HANDLE_FILE_INFORMATION *info)
{
    struct stat st;
    if (fstat((int)handle, &st) != 0)
        return 0;
    info->FileAttributes = S_ISDIR(st.st_mode) ? 0x10 : (st.st_mode & 0222) == 0 ? 0x01 : 0x80;
    /* stat has no birth time: the last status change stands for the creation time. */
    info->CreationTime = to_filetime(st.st_ctim);
    info->LastAccessTime = to_filetime(st.st_atim);
    info->LastWriteTime = to_filetime(st.st_mtim);
    info->VolumeSerialNumber = (uint32_t)st.st_dev;
    info->FileSizeHigh = (uint32_t)((uint64_t)st.st_size >> 32);
    info->FileSizeLow = (uint32_t)st.st_size;
    info->NumberOfLinks = (uint32_t)st.st_nlink;
    info->FileIndexHigh = (uint32_t)((uint64_t)st.st_ino >> 32);
    info->FileIndexLow = (uint32_t)st.st_ino;
    return 1;
}
