/*
 * Stand-in for the Windows DLLs the program imports (user32, shell32, shlwapi, kernel32, winmm,
 * mpr, dwmapi, wininet, iphlpapi) and for its licence/trial engine dapsys.dll, none of which exist
 * on Linux. The .exe.config maps every one of those DLL names to this library (libdapnative.so).
 *
 * Each function does what its Windows namesake does where Linux can (file data from stat/readdir,
 * free space from statvfs, INI files, the XDG trash and user folders, network interfaces), answers
 * as Windows does when there is nothing to do here (no icons, no MCI devices, no network-drive
 * dialogs, no desktop composition), and the window-message functions are no-ops that report
 * success (Windows Forms under Mono does not run on Win32 windows).
 *
 * String marshalling under Mono on Linux: CharSet.Unicode passes UTF-16 (WCHAR = uint16_t),
 * CharSet.Ansi/Auto/none pass UTF-8. A declaration without ExactSpelling looks up name + "W" and
 * then the plain name (Unicode), or the plain name and then name + "A" (Ansi/Auto/none).
 * Functions taking strings are therefore exported, as in Windows, only as the "A" (UTF-8) and
 * "W" (UTF-16) forms, so each declaration reaches the form matching its CharSet; the others keep
 * their plain name.
 *
 * The dapsys.dll part (ordinals "#2".."#36") always refuses: see the end of this file.
 */
#define _GNU_SOURCE
#include <dirent.h>
#include <errno.h>
#include <fnmatch.h>
#include <ftw.h>
#include <ifaddrs.h>
#include <net/if.h>
#include <netinet/in.h>
#include <stddef.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <sys/stat.h>
#include <sys/statfs.h>
#include <sys/statvfs.h>
#include <unistd.h>

typedef uint16_t WCHAR;
typedef int BOOL;
typedef int32_t HRESULT;
typedef uint32_t DWORD;

#define TRUE 1
#define FALSE 0
#define MAX_PATH 260
#define S_OK ((HRESULT)0)
#define S_FALSE ((HRESULT)1)
#define E_NOTIMPL ((HRESULT)0x80004001)
#define E_NOINTERFACE ((HRESULT)0x80004002)
#define E_FAIL ((HRESULT)0x80004005)
#define E_INVALIDARG ((HRESULT)0x80070057)
#define INVALID_HANDLE_VALUE ((void *)(intptr_t)-1)

#define FILE_ATTRIBUTE_READONLY 0x1
#define FILE_ATTRIBUTE_HIDDEN 0x2
#define FILE_ATTRIBUTE_DIRECTORY 0x10
#define FILE_ATTRIBUTE_NORMAL 0x80
#define FILE_ATTRIBUTE_REPARSE_POINT 0x400

/* ------------------------------------------------------------------------------------------ */
/* UTF-8 <-> UTF-16                                                                           */
/* ------------------------------------------------------------------------------------------ */

/* A malloc'd UTF-8 copy of a NUL-terminated UTF-16 string, or NULL for NULL. */
static char *w2u(const WCHAR *w)
{
    if (!w)
        return NULL;
    size_t n = 0;
    while (w[n])
        n++;
    char *out = malloc(n * 3 + 1), *p = out;
    for (size_t i = 0; i < n; i++) {
        uint32_t c = w[i];
        if (c >= 0xD800 && c < 0xDC00 && i + 1 < n && w[i + 1] >= 0xDC00 && w[i + 1] < 0xE000)
            c = 0x10000 + ((c - 0xD800) << 10) + (w[++i] - 0xDC00);
        if (c < 0x80) {
            *p++ = (char)c;
        } else if (c < 0x800) {
            *p++ = (char)(0xC0 | (c >> 6));
            *p++ = (char)(0x80 | (c & 0x3F));
        } else if (c < 0x10000) {
            *p++ = (char)(0xE0 | (c >> 12));
            *p++ = (char)(0x80 | ((c >> 6) & 0x3F));
            *p++ = (char)(0x80 | (c & 0x3F));
        } else {
            *p++ = (char)(0xF0 | (c >> 18));
            *p++ = (char)(0x80 | ((c >> 12) & 0x3F));
            *p++ = (char)(0x80 | ((c >> 6) & 0x3F));
            *p++ = (char)(0x80 | (c & 0x3F));
        }
    }
    *p = 0;
    return out;
}

/* Converts n bytes of UTF-8 (NULs included) into at most cap UTF-16 units; returns units written. */
static size_t u2w_n(const char *s, size_t n, WCHAR *out, size_t cap)
{
    const unsigned char *u = (const unsigned char *)s;
    size_t i = 0, k = 0;
    while (i < n && k < cap) {
        uint32_t c = u[i++];
        int extra = c >= 0xF0 ? 3 : c >= 0xE0 ? 2 : c >= 0xC0 ? 1 : 0;
        if (extra)
            c &= 0x3F >> extra;
        while (extra-- && i < n)
            c = (c << 6) | (u[i++] & 0x3F);
        if (c >= 0x10000) {
            if (k + 2 > cap)
                break;
            c -= 0x10000;
            out[k++] = (WCHAR)(0xD800 + (c >> 10));
            out[k++] = (WCHAR)(0xDC00 + (c & 0x3FF));
        } else {
            out[k++] = (WCHAR)c;
        }
    }
    return k;
}

/* Copies a UTF-8 string into a UTF-16 buffer of cch units, always NUL-terminated; returns units. */
static int u2w(const char *s, WCHAR *out, int cch)
{
    if (!out || cch <= 0)
        return 0;
    size_t k = u2w_n(s, strlen(s), out, (size_t)cch - 1);
    out[k] = 0;
    return (int)k;
}

/* Copies a string into a buffer of size bytes, always NUL-terminated when size > 0. */
static void copy_str(char *dst, const char *src, size_t size)
{
    if (!dst || size == 0)
        return;
    size_t n = strlen(src);
    if (n >= size)
        n = size - 1;
    memcpy(dst, src, n);
    dst[n] = 0;
}

/* Drops the Win32 long-path prefix "\\?\" that callers put before paths. */
static const char *strip_long_prefix(const char *path)
{
    return path && strncmp(path, "\\\\?\\", 4) == 0 ? path + 4 : path;
}

/* ------------------------------------------------------------------------------------------ */
/* Folders of the desktop (XDG)                                                               */
/* ------------------------------------------------------------------------------------------ */

static const char *home_dir(void)
{
    const char *h = getenv("HOME");
    return h && *h ? h : "/";
}

/* $XDG_<var> or $HOME/<fallback>. */
static void xdg_base_dir(const char *var, const char *fallback, char *out, size_t size)
{
    const char *v = getenv(var);
    if (v && *v)
        copy_str(out, v, size);
    else
        snprintf(out, size, "%s/%s", home_dir(), fallback);
}

/* A user folder from $XDG_CONFIG_HOME/user-dirs.dirs (e.g. XDG_DESKTOP_DIR), else $HOME/<fallback>. */
static void xdg_user_dir(const char *name, const char *fallback, char *out, size_t size)
{
    char conf[4096], line[4096];
    xdg_base_dir("XDG_CONFIG_HOME", ".config", conf, sizeof conf);
    strncat(conf, "/user-dirs.dirs", sizeof conf - strlen(conf) - 1);
    snprintf(out, size, "%s/%s", home_dir(), fallback);
    FILE *f = fopen(conf, "r");
    if (!f)
        return;
    size_t nl = strlen(name);
    while (fgets(line, sizeof line, f)) {
        char *p = line;
        while (*p == ' ' || *p == '\t')
            p++;
        if (strncmp(p, name, nl) != 0 || p[nl] != '=')
            continue;
        p += nl + 1;
        if (*p == '"')
            p++;
        char *end = strchr(p, '"');
        if (!end)
            end = p + strcspn(p, "\r\n");
        *end = 0;
        if (strncmp(p, "$HOME", 5) == 0)
            snprintf(out, size, "%s%s", home_dir(), p + 5);
        else
            copy_str(out, p, size);
        break;
    }
    fclose(f);
}

/* Path of a CSIDL folder; FALSE for folders this desktop does not have. */
static BOOL csidl_path(int csidl, char *out, size_t size)
{
    switch (csidl & 0xFF) {
    case 0x00: /* CSIDL_DESKTOP */
    case 0x10: /* CSIDL_DESKTOPDIRECTORY */
        xdg_user_dir("XDG_DESKTOP_DIR", "Desktop", out, size);
        return TRUE;
    case 0x05: /* CSIDL_PERSONAL */
        xdg_user_dir("XDG_DOCUMENTS_DIR", "Documents", out, size);
        return TRUE;
    case 0x0D: /* CSIDL_MYMUSIC */
        xdg_user_dir("XDG_MUSIC_DIR", "Music", out, size);
        return TRUE;
    case 0x0E: /* CSIDL_MYVIDEO */
        xdg_user_dir("XDG_VIDEOS_DIR", "Videos", out, size);
        return TRUE;
    case 0x27: /* CSIDL_MYPICTURES */
        xdg_user_dir("XDG_PICTURES_DIR", "Pictures", out, size);
        return TRUE;
    case 0x28: /* CSIDL_PROFILE */
        copy_str(out, home_dir(), size);
        return TRUE;
    case 0x1A: /* CSIDL_APPDATA */
        xdg_base_dir("XDG_CONFIG_HOME", ".config", out, size);
        return TRUE;
    case 0x1C: /* CSIDL_LOCAL_APPDATA */
        xdg_base_dir("XDG_DATA_HOME", ".local/share", out, size);
        return TRUE;
    case 0x23: /* CSIDL_COMMON_APPDATA, where Mono puts SpecialFolder.CommonApplicationData */
        copy_str(out, "/usr/share", size);
        return TRUE;
    default:
        return FALSE;
    }
}

/* The desktop's trash folder (XDG trash specification): $XDG_DATA_HOME/Trash. */
static void trash_dir(char *out, size_t size)
{
    xdg_base_dir("XDG_DATA_HOME", ".local/share", out, size);
    strncat(out, "/Trash", size - strlen(out) - 1);
}

/* ------------------------------------------------------------------------------------------ */
/* shlwapi.dll                                                                                */
/* ------------------------------------------------------------------------------------------ */

/* "123 bytes" below 1 KB, else three significant digits, truncated: "1.20 KB", "0.97 MB". */
static void format_byte_size(long long size, char *out, size_t cap)
{
    static const char *units[] = { "KB", "MB", "GB", "TB", "PB", "EB" };
    char text[64];
    if (size < 1024) {
        snprintf(text, sizeof text, "%lld bytes", size);
    } else {
        double v = (double)size / 1024.0;
        int u = 0;
        while (v >= 1000.0 && u < 5) {
            v /= 1024.0;
            u++;
        }
        int decimals = v < 10.0 ? 2 : v < 100.0 ? 1 : 0;
        double scale = decimals == 2 ? 100.0 : decimals == 1 ? 10.0 : 1.0;
        v = (double)(long long)(v * scale + 1e-7) / scale;
        snprintf(text, sizeof text, "%.*f %s", decimals, v, units[u]);
    }
    copy_str(out, text, cap);
}

char *StrFormatByteSizeA(long long size, char *buf, unsigned int cch)
{
    format_byte_size(size, buf, cch);
    return buf;
}

char *StrFormatByteSize64A(long long size, char *buf, unsigned int cch)
{
    return StrFormatByteSizeA(size, buf, cch);
}

WCHAR *StrFormatByteSizeW(long long size, WCHAR *buf, unsigned int cch)
{
    char text[64];
    format_byte_size(size, text, sizeof text);
    u2w(text, buf, (int)cch);
    return buf;
}

/* UNC paths (\\server\share, //server/share) and paths on network file systems. */
BOOL PathIsNetworkPathA(const char *path)
{
    struct statfs fs;
    if (!path)
        return FALSE;
    if ((path[0] == '\\' || path[0] == '/') && path[1] == path[0])
        return TRUE;
    if (statfs(path, &fs) != 0)
        return FALSE;
    switch ((unsigned long)fs.f_type) {
    case 0x6969:     /* NFS */
    case 0x517B:     /* SMB */
    case 0xFF534D42: /* CIFS */
    case 0xFE534D42: /* SMB2 */
    case 0x564C:     /* NCP */
    case 0x73757245: /* CODA */
    case 0x5346414F: /* AFS */
        return TRUE;
    default:
        return FALSE;
    }
}

BOOL PathIsNetworkPathW(const WCHAR *path)
{
    char *p = w2u(path);
    BOOL r = PathIsNetworkPathA(p);
    free(p);
    return r;
}

/* ------------------------------------------------------------------------------------------ */
/* kernel32.dll: files, disks, INI files                                                      */
/* ------------------------------------------------------------------------------------------ */

typedef struct {
    DWORD dwLowDateTime;
    DWORD dwHighDateTime;
} FILETIME;

static FILETIME to_filetime(struct timespec ts)
{
    uint64_t t = ((uint64_t)ts.tv_sec + 11644473600ULL) * 10000000ULL + (uint64_t)ts.tv_nsec / 100;
    FILETIME ft = { (DWORD)t, (DWORD)(t >> 32) };
    return ft;
}

/* What FindFirstFile and GetFileAttributesEx report about one file. */
typedef struct {
    DWORD attributes;
    FILETIME created, accessed, written;
    uint64_t size;
} FILE_DATA;

/* Reads the data of path; symbolic links are reported as reparse points of size 0. */
static BOOL file_data(const char *path, FILE_DATA *d)
{
    struct stat st, target;
    if (lstat(path, &st) != 0)
        return FALSE;
    const char *name = strrchr(path, '/');
    name = name ? name + 1 : path;
    memset(d, 0, sizeof *d);
    if (S_ISLNK(st.st_mode)) {
        d->attributes |= FILE_ATTRIBUTE_REPARSE_POINT;
        if (stat(path, &target) == 0 && S_ISDIR(target.st_mode))
            d->attributes |= FILE_ATTRIBUTE_DIRECTORY;
    } else if (S_ISDIR(st.st_mode)) {
        d->attributes |= FILE_ATTRIBUTE_DIRECTORY;
    } else {
        d->size = (uint64_t)st.st_size;
    }
    if (name[0] == '.' && strcmp(name, ".") != 0 && strcmp(name, "..") != 0)
        d->attributes |= FILE_ATTRIBUTE_HIDDEN;
    if (!(st.st_mode & 0222))
        d->attributes |= FILE_ATTRIBUTE_READONLY;
    if (!d->attributes)
        d->attributes = FILE_ATTRIBUTE_NORMAL;
    /* Linux keeps no creation time in stat; the earlier of change and modification time stands in. */
    struct timespec created = st.st_ctim.tv_sec < st.st_mtim.tv_sec ? st.st_ctim : st.st_mtim;
    d->created = to_filetime(created);
    d->accessed = to_filetime(st.st_atim);
    d->written = to_filetime(st.st_mtim);
    return TRUE;
}

/* WIN32_FILE_ATTRIBUTE_DATA */
typedef struct {
    DWORD dwFileAttributes;
    FILETIME ftCreationTime, ftLastAccessTime, ftLastWriteTime;
    DWORD nFileSizeHigh, nFileSizeLow;
} WIN32_FILE_ATTRIBUTE_DATA;

BOOL GetFileAttributesExA(const char *path, int level, WIN32_FILE_ATTRIBUTE_DATA *out)
{
    FILE_DATA d;
    if (level != 0 || !file_data(strip_long_prefix(path), &d))
        return FALSE;
    out->dwFileAttributes = d.attributes;
    out->ftCreationTime = d.created;
    out->ftLastAccessTime = d.accessed;
    out->ftLastWriteTime = d.written;
    out->nFileSizeHigh = (DWORD)(d.size >> 32);
    out->nFileSizeLow = (DWORD)d.size;
    return TRUE;
}

BOOL GetFileAttributesExW(const WCHAR *path, int level, WIN32_FILE_ATTRIBUTE_DATA *out)
{
    char *p = w2u(path);
    BOOL r = p ? GetFileAttributesExA(p, level, out) : FALSE;
    free(p);
    return r;
}

/* WIN32_FIND_DATAA / WIN32_FIND_DATAW */
typedef struct {
    DWORD dwFileAttributes;
    FILETIME ftCreationTime, ftLastAccessTime, ftLastWriteTime;
    DWORD nFileSizeHigh, nFileSizeLow, dwReserved0, dwReserved1;
    char cFileName[MAX_PATH];
    char cAlternateFileName[14];
} WIN32_FIND_DATAA;

typedef struct {
    DWORD dwFileAttributes;
    FILETIME ftCreationTime, ftLastAccessTime, ftLastWriteTime;
    DWORD nFileSizeHigh, nFileSizeLow, dwReserved0, dwReserved1;
    WCHAR cFileName[MAX_PATH];
    WCHAR cAlternateFileName[14];
} WIN32_FIND_DATAW;

/* A search handle: the folder being read and the name pattern (no DIR for a plain file name). */
typedef struct {
    DIR *dir;
    char *folder;
    char *pattern;
} FIND_HANDLE;

static void fill_find_data(const char *path, const char *name, WIN32_FIND_DATAA *out)
{
    FILE_DATA d;
    memset(out, 0, sizeof *out);
    if (!file_data(path, &d))
        return;
    out->dwFileAttributes = d.attributes;
    out->ftCreationTime = d.created;
    out->ftLastAccessTime = d.accessed;
    out->ftLastWriteTime = d.written;
    out->nFileSizeHigh = (DWORD)(d.size >> 32);
    out->nFileSizeLow = (DWORD)d.size;
    copy_str(out->cFileName, name, sizeof out->cFileName);
}

static void find_data_to_w(const WIN32_FIND_DATAA *a, WIN32_FIND_DATAW *w)
{
    memset(w, 0, sizeof *w);
    memcpy(w, a, offsetof(WIN32_FIND_DATAA, cFileName));
    u2w(a->cFileName, w->cFileName, MAX_PATH);
}

/* Next entry of the folder matching the pattern ("*" and "*.*" match every name). */
static BOOL find_next(FIND_HANDLE *h, WIN32_FIND_DATAA *out)
{
    struct dirent *e;
    if (!h->dir)
        return FALSE;
    while ((e = readdir(h->dir)) != NULL) {
        if (strcmp(h->pattern, "*.*") != 0 && fnmatch(h->pattern, e->d_name, 0) != 0)
            continue;
        char path[8192];
        snprintf(path, sizeof path, "%s/%s", h->folder, e->d_name);
        fill_find_data(path, e->d_name, out);
        return TRUE;
    }
    return FALSE;
}

void *FindFirstFileA(const char *spec, WIN32_FIND_DATAA *out)
{
    const char *path = strip_long_prefix(spec);
    if (!path || !*path)
        return INVALID_HANDLE_VALUE;
    const char *slash = strrchr(path, '/');
    const char *name = slash ? slash + 1 : path;
    FIND_HANDLE *h = calloc(1, sizeof *h);
    if (strpbrk(name, "*?")) {
        h->folder = slash ? strndup(path, (size_t)(slash - path)) : strdup(".");
        if (!*h->folder) {
            free(h->folder);
            h->folder = strdup("/");
        }
        h->pattern = strdup(name);
        h->dir = opendir(h->folder);
        if (h->dir && find_next(h, out))
            return h;
    } else {
        struct stat st;
        if (lstat(path, &st) == 0) {
            fill_find_data(path, *name ? name : path, out);
            return h;
        }
    }
    if (h->dir)
        closedir(h->dir);
    free(h->folder);
    free(h->pattern);
    free(h);
    return INVALID_HANDLE_VALUE;
}

void *FindFirstFileW(const WCHAR *spec, WIN32_FIND_DATAW *out)
{
    WIN32_FIND_DATAA a;
    char *p = w2u(spec);
    void *h = p ? FindFirstFileA(p, &a) : INVALID_HANDLE_VALUE;
    free(p);
    if (h != INVALID_HANDLE_VALUE)
        find_data_to_w(&a, out);
    return h;
}

BOOL FindNextFileA(void *handle, WIN32_FIND_DATAA *out)
{
    if (!handle || handle == INVALID_HANDLE_VALUE)
        return FALSE;
    return find_next((FIND_HANDLE *)handle, out);
}

BOOL FindNextFileW(void *handle, WIN32_FIND_DATAW *out)
{
    WIN32_FIND_DATAA a;
    if (!FindNextFileA(handle, &a))
        return FALSE;
    find_data_to_w(&a, out);
    return TRUE;
}

BOOL FindClose(void *handle)
{
    FIND_HANDLE *h = handle;
    if (!h || handle == INVALID_HANDLE_VALUE)
        return FALSE;
    if (h->dir)
        closedir(h->dir);
    free(h->folder);
    free(h->pattern);
    free(h);
    return TRUE;
}

/* Cluster = file system fragment, sector = 512 bytes; counts above 32 bits are clamped. */
BOOL GetDiskFreeSpaceA(const char *root, DWORD *sectorsPerCluster, DWORD *bytesPerSector,
                       DWORD *freeClusters, DWORD *totalClusters)
{
    struct statvfs vfs;
    if (statvfs(root ? root : ".", &vfs) != 0)
        return FALSE;
    unsigned long frsize = vfs.f_frsize ? vfs.f_frsize : vfs.f_bsize;
    if (sectorsPerCluster)
        *sectorsPerCluster = (DWORD)(frsize >= 512 ? frsize / 512 : 1);
    if (bytesPerSector)
        *bytesPerSector = frsize >= 512 ? 512 : (DWORD)frsize;
    if (freeClusters)
        *freeClusters = vfs.f_bavail > 0xFFFFFFFFUL ? 0xFFFFFFFFU : (DWORD)vfs.f_bavail;
    if (totalClusters)
        *totalClusters = vfs.f_blocks > 0xFFFFFFFFUL ? 0xFFFFFFFFU : (DWORD)vfs.f_blocks;
    return TRUE;
}

BOOL GetDiskFreeSpaceW(const WCHAR *root, DWORD *sectorsPerCluster, DWORD *bytesPerSector,
                       DWORD *freeClusters, DWORD *totalClusters)
{
    char *p = w2u(root);
    BOOL r = GetDiskFreeSpaceA(p, sectorsPerCluster, bytesPerSector, freeClusters, totalClusters);
    free(p);
    return r;
}

BOOL GetDiskFreeSpaceExA(const char *dir, uint64_t *freeToCaller, uint64_t *total, uint64_t *totalFree)
{
    struct statvfs vfs;
    if (statvfs(dir ? dir : ".", &vfs) != 0)
        return FALSE;
    uint64_t frsize = vfs.f_frsize ? vfs.f_frsize : vfs.f_bsize;
    if (freeToCaller)
        *freeToCaller = (uint64_t)vfs.f_bavail * frsize;
    if (total)
        *total = (uint64_t)vfs.f_blocks * frsize;
    if (totalFree)
        *totalFree = (uint64_t)vfs.f_bfree * frsize;
    return TRUE;
}

BOOL GetDiskFreeSpaceExW(const WCHAR *dir, uint64_t *freeToCaller, uint64_t *total, uint64_t *totalFree)
{
    char *p = w2u(dir);
    BOOL r = GetDiskFreeSpaceExA(p, freeToCaller, total, totalFree);
    free(p);
    return r;
}

/* Linux has no 8.3 names: the short path is the path itself. 0 when the path does not exist; the
   needed size (with NUL) when the buffer is too small; else the length copied. */
DWORD GetShortPathNameA(const char *longPath, char *shortPath, DWORD cch)
{
    struct stat st;
    const char *path = strip_long_prefix(longPath);
    if (!path || stat(path, &st) != 0)
        return 0;
    size_t n = strlen(longPath);
    if (n + 1 > cch)
        return (DWORD)n + 1;
    memcpy(shortPath, longPath, n + 1);
    return (DWORD)n;
}

DWORD GetShortPathNameW(const WCHAR *longPath, WCHAR *shortPath, DWORD cch)
{
    struct stat st;
    char *p = w2u(longPath);
    if (!p || stat(strip_long_prefix(p), &st) != 0) {
        free(p);
        return 0;
    }
    free(p);
    size_t n = 0;
    while (longPath[n])
        n++;
    if (n + 1 > cch)
        return (DWORD)n + 1;
    memcpy(shortPath, longPath, (n + 1) * sizeof(WCHAR));
    return (DWORD)n;
}

/* --- INI files ---------------------------------------------------------------------------- */

static char *trim(char *s)
{
    while (*s == ' ' || *s == '\t')
        s++;
    char *e = s + strlen(s);
    while (e > s && (e[-1] == ' ' || e[-1] == '\t' || e[-1] == '\r' || e[-1] == '\n'))
        *--e = 0;
    return s;
}

/* A growing list of NUL-separated strings. */
typedef struct {
    char *data;
    size_t len, cap;
} LIST;

static void list_add(LIST *l, const char *s)
{
    size_t n = strlen(s) + 1;
    if (l->len + n > l->cap) {
        l->cap = (l->len + n) * 2;
        l->data = realloc(l->data, l->cap);
    }
    memcpy(l->data + l->len, s, n);
    l->len += n;
}

/* Copies a NUL-separated list into buf (size chars) ending with a second NUL; when it does not fit,
   the last string is cut and size - 2 is returned, as GetPrivateProfileString does. */
static DWORD list_copy(const LIST *l, char *buf, DWORD size)
{
    if (!buf || size == 0)
        return 0;
    if (size == 1) {
        buf[0] = 0;
        return 0;
    }
    if (l->len + 1 <= size) {
        if (l->len)
            memcpy(buf, l->data, l->len);
        buf[l->len] = 0;
        if (l->len == 0)
            buf[1] = 0;
        return l->len ? (DWORD)l->len : 0;
    }
    memcpy(buf, l->data, size - 2);
    buf[size - 2] = 0;
    buf[size - 1] = 0;
    return size - 2;
}

typedef enum { INI_SECTIONS, INI_KEYS, INI_VALUE, INI_LINES } INI_QUERY;

/* Reads the file; section and key names match without regard to case, ';' starts a comment line.
   INI_SECTIONS lists the section names, INI_KEYS the keys of the section, INI_LINES its key=value
   lines; INI_VALUE puts the value of the key in the first string (quotes removed). Returns FALSE
   when the section or key is not there. */
static BOOL ini_query(const char *file, const char *section, const char *key, INI_QUERY q, LIST *out)
{
    FILE *f = file ? fopen(file, "r") : NULL;
    if (!f)
        return FALSE;
    char line[8192];
    BOOL in = FALSE, seen = FALSE, found = FALSE;
    BOOL first = TRUE;
    while (!found && fgets(line, sizeof line, f)) {
        char *s = line;
        if (first && (unsigned char)s[0] == 0xEF && (unsigned char)s[1] == 0xBB && (unsigned char)s[2] == 0xBF)
            s += 3;
        first = FALSE;
        s = trim(s);
        if (*s == 0 || *s == ';')
            continue;
        if (*s == '[') {
            char *end = strchr(s, ']');
            if (!end)
                continue;
            *end = 0;
            char *name = trim(s + 1);
            if (q == INI_SECTIONS) {
                list_add(out, name);
                continue;
            }
            if (in)
                break; /* only the first section of that name counts */
            in = strcasecmp(name, section) == 0;
            seen = seen || in;
            continue;
        }
        if (!in)
            continue;
        if (q == INI_LINES) {
            list_add(out, s);
            continue;
        }
        char *eq = strchr(s, '=');
        if (!eq)
            continue;
        *eq = 0;
        char *k = trim(s), *v = trim(eq + 1);
        if (q == INI_KEYS) {
            list_add(out, k);
        } else if (strcasecmp(k, key) == 0) {
            size_t n = strlen(v);
            if (n >= 2 && ((v[0] == '"' && v[n - 1] == '"') || (v[0] == '\'' && v[n - 1] == '\''))) {
                v[n - 1] = 0;
                v++;
            }
            list_add(out, v);
            found = TRUE;
        }
    }
    fclose(f);
    return q == INI_SECTIONS || (q == INI_VALUE ? found : seen);
}

DWORD GetPrivateProfileStringA(const char *section, const char *key, const char *def,
                               char *buf, DWORD size, const char *file)
{
    LIST l = { 0 };
    DWORD r;
    if (!section || !key) {
        ini_query(file, section, key, section ? INI_KEYS : INI_SECTIONS, &l);
        r = list_copy(&l, buf, size);
    } else {
        if (!ini_query(file, section, key, INI_VALUE, &l)) {
            /* the default, without trailing blanks */
            char *d = strdup(def ? def : "");
            char *e = d + strlen(d);
            while (e > d && e[-1] == ' ')
                *--e = 0;
            list_add(&l, d);
            free(d);
        }
        r = 0;
        if (buf && size) {
            copy_str(buf, l.data, size);
            r = (DWORD)strlen(buf);
        }
    }
    free(l.data);
    return r;
}

DWORD GetPrivateProfileSectionA(const char *section, char *buf, DWORD size, const char *file)
{
    LIST l = { 0 };
    ini_query(file, section ? section : "", NULL, INI_LINES, &l);
    DWORD r = list_copy(&l, buf, size);
    free(l.data);
    return r;
}

/* Runs an "A" INI read into a UTF-8 buffer and converts the result (NULs included) to UTF-16. */
static DWORD ini_result_w(const char *tmp, DWORD n, WCHAR *buf, DWORD size, BOOL list)
{
    if (!buf || size == 0)
        return 0;
    size_t k = u2w_n(tmp, n, buf, list ? (size >= 2 ? size - 2 : 0) : size - 1);
    buf[k] = 0;
    if (list && k + 1 < size)
        buf[k + 1] = 0;
    return (DWORD)k;
}

DWORD GetPrivateProfileStringW(const WCHAR *section, const WCHAR *key, const WCHAR *def,
                               WCHAR *buf, DWORD size, const WCHAR *file)
{
    char *s = w2u(section), *k = w2u(key), *d = w2u(def), *f = w2u(file);
    DWORD cap = size * 4 + 2;
    char *tmp = malloc(cap);
    DWORD n = GetPrivateProfileStringA(s, k, d, tmp, cap, f);
    DWORD r = ini_result_w(tmp, n, buf, size, !s || !k);
    free(tmp);
    free(s);
    free(k);
    free(d);
    free(f);
    return r;
}

DWORD GetPrivateProfileSectionW(const WCHAR *section, WCHAR *buf, DWORD size, const WCHAR *file)
{
    char *s = w2u(section), *f = w2u(file);
    DWORD cap = size * 4 + 2;
    char *tmp = malloc(cap);
    DWORD n = GetPrivateProfileSectionA(s, tmp, cap, f);
    DWORD r = ini_result_w(tmp, n, buf, size, TRUE);
    free(tmp);
    free(s);
    free(f);
    return r;
}

/* ------------------------------------------------------------------------------------------ */
/* user32.dll: Windows Forms under Mono has no Win32 windows; these report success            */
/* ------------------------------------------------------------------------------------------ */

intptr_t SendMessage(void *hwnd, unsigned int msg, uintptr_t wParam, intptr_t lParam)
{
    return 0;
}

BOOL PostMessage(void *hwnd, unsigned int msg, uintptr_t wParam, intptr_t lParam)
{
    return TRUE;
}

BOOL ReleaseCapture(void)
{
    return TRUE;
}

BOOL ShowWindow(void *hwnd, int cmdShow)
{
    return TRUE;
}

BOOL SetForegroundWindow(void *hwnd)
{
    return TRUE;
}

/* There is no addressable desktop window here. */
void *GetDesktopWindow(void)
{
    return NULL;
}

/* SHGetFileInfo hands out no icon handles here, so no handle names an icon to destroy. */
BOOL DestroyIcon(void *icon)
{
    return FALSE;
}

/* A stable id in 0xC000..0xFFFF for the name (names compare without regard to case). */
unsigned int RegisterWindowMessageA(const char *name)
{
    uint32_t h = 2166136261u;
    if (!name || !*name)
        return 0;
    for (const unsigned char *p = (const unsigned char *)name; *p; p++) {
        h ^= (uint32_t)(*p >= 'A' && *p <= 'Z' ? *p + 32 : *p);
        h *= 16777619u;
    }
    return 0xC000 + h % 0x4000;
}

unsigned int RegisterWindowMessageW(const WCHAR *name)
{
    char *p = w2u(name);
    unsigned int r = RegisterWindowMessageA(p);
    free(p);
    return r;
}

/* ------------------------------------------------------------------------------------------ */
/* dwmapi.dll, winmm.dll, mpr.dll, wininet.dll, iphlpapi.dll                                  */
/* ------------------------------------------------------------------------------------------ */

/* No desktop window manager composition. */
HRESULT DwmIsCompositionEnabled(BOOL *enabled)
{
    if (enabled)
        *enabled = FALSE;
    return S_OK;
}

#define MCIERR_INVALID_DEVICE_NAME 263
#define MCIERR_DEVICE_NOT_INSTALLED 306

/* There are no MCI devices: "open" finds no device for the media, every other command names a
   device that is not open. */
DWORD mciSendStringA(const char *command, char *ret, unsigned int retLen, void *callback)
{
    if (ret && retLen)
        ret[0] = 0;
    while (command && *command == ' ')
        command++;
    if (command && strncasecmp(command, "open", 4) == 0)
        return MCIERR_DEVICE_NOT_INSTALLED;
    return MCIERR_INVALID_DEVICE_NAME;
}

DWORD mciSendStringW(const WCHAR *command, WCHAR *ret, unsigned int retLen, void *callback)
{
    char *c = w2u(command);
    DWORD r = mciSendStringA(c, NULL, 0, callback);
    free(c);
    if (ret && retLen)
        ret[0] = 0;
    return r;
}

static const char *mci_error_text(DWORD error)
{
    switch (error) {
    case MCIERR_INVALID_DEVICE_NAME:
        return "The MCI device is not open.";
    case MCIERR_DEVICE_NOT_INSTALLED:
        return "No MCI device is installed to play this media.";
    default:
        return NULL;
    }
}

BOOL mciGetErrorStringA(DWORD error, char *buf, unsigned int len)
{
    const char *text = mci_error_text(error);
    copy_str(buf, text ? text : "", len);
    return text != NULL;
}

BOOL mciGetErrorStringW(DWORD error, WCHAR *buf, unsigned int len)
{
    const char *text = mci_error_text(error);
    u2w(text ? text : "", buf, (int)len);
    return text != NULL;
}

#define ERROR_NO_NETWORK 1222

/* There are no network-drive dialogs here. */
DWORD WNetConnectionDialog(void *hwnd, DWORD type)
{
    return ERROR_NO_NETWORK;
}

DWORD WNetDisconnectDialog(void *hwnd, DWORD type)
{
    return ERROR_NO_NETWORK;
}

#define INTERNET_CONNECTION_LAN 0x02

/* Connected when a network interface other than loopback is up and has an address. */
BOOL InternetGetConnectedState(DWORD *flags, DWORD reserved)
{
    struct ifaddrs *list, *i;
    BOOL up = FALSE;
    if (getifaddrs(&list) == 0) {
        for (i = list; i; i = i->ifa_next) {
            if (i->ifa_addr && (i->ifa_addr->sa_family == AF_INET || i->ifa_addr->sa_family == AF_INET6) &&
                (i->ifa_flags & IFF_UP) && (i->ifa_flags & IFF_RUNNING) && !(i->ifa_flags & IFF_LOOPBACK)) {
                up = TRUE;
                break;
            }
        }
        freeifaddrs(list);
    }
    if (flags)
        *flags = up ? INTERNET_CONNECTION_LAN : 0;
    return up;
}

#define ERROR_BAD_NET_NAME 67

static BOOL parse_mac(const char *text, unsigned char mac[6])
{
    unsigned int b[6];
    if (sscanf(text, "%x:%x:%x:%x:%x:%x", &b[0], &b[1], &b[2], &b[3], &b[4], &b[5]) != 6)
        return FALSE;
    for (int i = 0; i < 6; i++)
        mac[i] = (unsigned char)b[i];
    return TRUE;
}

/* The hardware address of an IPv4 address (as in_addr.s_addr): a local interface's own address,
   else the kernel's ARP table. */
DWORD SendARP(uint32_t dest, uint32_t src, void *macAddr, DWORD *len)
{
    unsigned char mac[6];
    char line[512], text[64];
    BOOL found = FALSE;
    struct ifaddrs *list, *i;
    if (getifaddrs(&list) == 0) {
        for (i = list; i && !found; i = i->ifa_next) {
            if (!i->ifa_addr || i->ifa_addr->sa_family != AF_INET ||
                ((struct sockaddr_in *)i->ifa_addr)->sin_addr.s_addr != dest)
                continue;
            snprintf(line, sizeof line, "/sys/class/net/%s/address", i->ifa_name);
            FILE *f = fopen(line, "r");
            if (f) {
                found = fgets(text, sizeof text, f) && parse_mac(text, mac);
                fclose(f);
            }
        }
        freeifaddrs(list);
    }
    FILE *arp = found ? NULL : fopen("/proc/net/arp", "r");
    if (arp) {
        unsigned char *d = (unsigned char *)&dest;
        char ip[32];
        snprintf(ip, sizeof ip, "%u.%u.%u.%u", d[0], d[1], d[2], d[3]);
        while (!found && fgets(line, sizeof line, arp)) {
            char addr[64], hw[64];
            unsigned int type, flags;
            if (sscanf(line, "%63s 0x%x 0x%x %63s", addr, &type, &flags, hw) == 4 &&
                strcmp(addr, ip) == 0 && (flags & 0x2))
                found = parse_mac(hw, mac);
        }
        fclose(arp);
    }
    if (!found)
        return ERROR_BAD_NET_NAME;
    DWORD n = len && *len < 6 ? *len : 6;
    memcpy(macAddr, mac, n);
    if (len)
        *len = 6;
    return 0;
}

/* ------------------------------------------------------------------------------------------ */
/* shell32.dll                                                                                */
/* ------------------------------------------------------------------------------------------ */

HRESULT SHGetFolderPathA(void *hwnd, int csidl, void *token, DWORD flags, char *path)
{
    char p[4096];
    if (!csidl_path(csidl, p, sizeof p)) {
        if (path)
            path[0] = 0;
        return E_INVALIDARG;
    }
    copy_str(path, p, MAX_PATH);
    return S_OK;
}

HRESULT SHGetFolderPathW(void *hwnd, int csidl, void *token, DWORD flags, WCHAR *path)
{
    char p[4096];
    if (!csidl_path(csidl, p, sizeof p)) {
        if (path)
            path[0] = 0;
        return E_INVALIDARG;
    }
    u2w(p, path, MAX_PATH);
    return S_OK;
}

static int remove_entry(const char *path, const struct stat *st, int type, struct FTW *ftw)
{
    return ftw->level == 0 ? 0 : remove(path);
}

/* Empties the trash folder (files/, info/ and the directorysizes cache). With a root path, only
   when the trash lies on that path's file system. Flags (no confirmation, no sound) need nothing. */
HRESULT SHEmptyRecycleBinA(void *hwnd, const char *root, DWORD flags)
{
    char trash[4096], sub[4200];
    struct stat a, b;
    trash_dir(trash, sizeof trash);
    if (root && *root && (stat(root, &a) != 0 || stat(trash, &b) != 0 || a.st_dev != b.st_dev))
        return S_OK;
    HRESULT hr = S_OK;
    snprintf(sub, sizeof sub, "%s/files", trash);
    if (access(sub, F_OK) == 0 && nftw(sub, remove_entry, 16, FTW_DEPTH | FTW_PHYS) != 0)
        hr = E_FAIL;
    snprintf(sub, sizeof sub, "%s/info", trash);
    if (access(sub, F_OK) == 0 && nftw(sub, remove_entry, 16, FTW_DEPTH | FTW_PHYS) != 0)
        hr = E_FAIL;
    snprintf(sub, sizeof sub, "%s/directorysizes", trash);
    unlink(sub);
    return hr;
}

HRESULT SHEmptyRecycleBinW(void *hwnd, const WCHAR *root, DWORD flags)
{
    char *r = w2u(root);
    HRESULT hr = SHEmptyRecycleBinA(hwnd, r, flags);
    free(r);
    return hr;
}

/* SHELLEXECUTEINFO (A and W have the same layout: the strings are pointers). */
typedef struct {
    DWORD cbSize;
    unsigned int fMask;
    void *hwnd;
    const void *lpVerb, *lpFile, *lpParameters, *lpDirectory;
    int nShow;
    void *hInstApp;
    void *lpIDList;
    const void *lpClass;
    void *hkeyClass;
    DWORD dwHotKey;
    void *hIcon;
    void *hProcess;
} SHELLEXECUTEINFO;

#define SE_ERR_NOASSOC 31

/* The program only asks for the "properties" verb (the file's Properties sheet); this desktop has
   no such shell verb, so the call fails as Windows does for an unknown association. */
BOOL ShellExecuteExA(SHELLEXECUTEINFO *info)
{
    info->hInstApp = (void *)(intptr_t)SE_ERR_NOASSOC;
    return FALSE;
}

BOOL ShellExecuteExW(SHELLEXECUTEINFO *info)
{
    return ShellExecuteExA(info);
}

/* --- Item id lists ----------------------------------------------------------------------- */
/* Each item of an id list written here is: USHORT cb, a kind byte, the UTF-8 full path, NUL.
   Kind 'C' is the Computer folder (no path), 'P' a file system path. The empty list (just the
   terminating cb = 0) is the desktop. Since every item holds a full path, the last item of a list
   names the object whatever list it was combined into. */

#define KIND_DESKTOP 'D'
#define KIND_COMPUTER 'C'
#define KIND_PATH 'P'

static size_t pidl_size(const unsigned char *pidl)
{
    size_t n = 0;
    if (!pidl)
        return 0;
    while (pidl[n] | pidl[n + 1])
        n += (size_t)(pidl[n] | (pidl[n + 1] << 8));
    return n + 2;
}

/* Kind and path of the last item (the desktop for an empty list). */
static char pidl_target(const unsigned char *pidl, const char **path)
{
    const unsigned char *last = NULL;
    size_t n = 0;
    *path = "";
    if (!pidl)
        return 0;
    while (pidl[n] | pidl[n + 1]) {
        last = pidl + n;
        n += (size_t)(pidl[n] | (pidl[n + 1] << 8));
    }
    if (!last)
        return KIND_DESKTOP;
    *path = (const char *)last + 3;
    return (char)last[2];
}

/* A one-item list, malloc'd (the program frees it with Marshal.FreeCoTaskMem = free). */
static unsigned char *pidl_make(char kind, const char *path)
{
    size_t len = strlen(path), cb = 2 + 1 + len + 1;
    unsigned char *p = malloc(cb + 2);
    p[0] = (unsigned char)(cb & 0xFF);
    p[1] = (unsigned char)(cb >> 8);
    p[2] = (unsigned char)kind;
    memcpy(p + 3, path, len + 1);
    p[cb] = p[cb + 1] = 0;
    return p;
}

void *ILCombine(const unsigned char *pidl1, const unsigned char *pidl2)
{
    if (!pidl1 && !pidl2)
        return NULL;
    size_t n1 = pidl1 ? pidl_size(pidl1) - 2 : 0, n2 = pidl2 ? pidl_size(pidl2) : 2;
    unsigned char *p = malloc(n1 + n2);
    if (n1)
        memcpy(p, pidl1, n1);
    if (pidl2)
        memcpy(p + n1, pidl2, n2);
    else
        p[n1] = p[n1 + 1] = 0;
    return p;
}

/* The file system path of an item; FALSE for the virtual Computer folder. */
static BOOL item_path(char kind, const char *path, char *out, size_t size)
{
    if (kind == KIND_DESKTOP)
        return csidl_path(0x10, out, size);
    if (kind == KIND_PATH) {
        copy_str(out, path, size);
        return TRUE;
    }
    if (out && size)
        out[0] = 0;
    return FALSE;
}

static void item_display_name(char kind, const char *path, char *out, size_t size)
{
    if (kind == KIND_DESKTOP) {
        copy_str(out, "Desktop", size);
    } else if (kind == KIND_COMPUTER) {
        copy_str(out, "Computer", size);
    } else {
        const char *slash = strrchr(path, '/');
        copy_str(out, slash && slash[1] ? slash + 1 : path, size);
    }
}

static BOOL has_subfolder(const char *path)
{
    DIR *d = opendir(path);
    struct dirent *e;
    struct stat st;
    char child[8192];
    BOOL r = FALSE;
    if (!d)
        return FALSE;
    while (!r && (e = readdir(d)) != NULL) {
        if (e->d_name[0] == '.')
            continue;
        snprintf(child, sizeof child, "%s/%s", path, e->d_name);
        r = stat(child, &st) == 0 && S_ISDIR(st.st_mode);
    }
    closedir(d);
    return r;
}

#define SFGAO_FILESYSANCESTOR 0x10000000u
#define SFGAO_FOLDER 0x20000000u
#define SFGAO_FILESYSTEM 0x40000000u
#define SFGAO_HASSUBFOLDER 0x80000000u

static uint32_t item_attributes(char kind, const char *path)
{
    struct stat st;
    char p[4096];
    if (kind == KIND_COMPUTER)
        return SFGAO_FOLDER | SFGAO_HASSUBFOLDER | SFGAO_FILESYSANCESTOR;
    if (kind == KIND_DESKTOP)
        return SFGAO_FOLDER | SFGAO_HASSUBFOLDER | SFGAO_FILESYSANCESTOR | SFGAO_FILESYSTEM;
    item_path(kind, path, p, sizeof p);
    if (stat(p, &st) != 0)
        return 0;
    if (!S_ISDIR(st.st_mode))
        return SFGAO_FILESYSTEM;
    return SFGAO_FOLDER | SFGAO_FILESYSTEM | SFGAO_FILESYSANCESTOR | (has_subfolder(p) ? SFGAO_HASSUBFOLDER : 0);
}

/* SHFILEINFOA / SHFILEINFOW */
typedef struct {
    void *hIcon;
    int iIcon;
    DWORD dwAttributes;
    char szDisplayName[MAX_PATH];
    char szTypeName[80];
} SHFILEINFOA;

typedef struct {
    void *hIcon;
    int iIcon;
    DWORD dwAttributes;
    WCHAR szDisplayName[MAX_PATH];
    WCHAR szTypeName[80];
} SHFILEINFOW;

#define SHGFI_PIDL 0x8
#define SHGFI_USEFILEATTRIBUTES 0x10
#define SHGFI_DISPLAYNAME 0x200
#define SHGFI_TYPENAME 0x400
#define SHGFI_ATTRIBUTES 0x800
#define SHGFI_SYSICONINDEX 0x4000

/* What SHGetFileInfo answers, in UTF-8; no icons (hIcon NULL, icon index 0, no image list). */
static intptr_t file_info(const void *pathOrPidl, DWORD fileAttributes, unsigned int flags,
                          char *name, char *type, DWORD *attributes)
{
    char kind;
    const char *path;
    struct stat st;
    if (flags & SHGFI_PIDL) {
        kind = pidl_target(pathOrPidl, &path);
    } else {
        kind = KIND_PATH;
        path = strip_long_prefix(pathOrPidl);
        if (!path)
            return 0;
    }
    BOOL isDir;
    if (kind == KIND_PATH && !(flags & SHGFI_USEFILEATTRIBUTES)) {
        if (stat(path, &st) != 0)
            return 0;
        isDir = S_ISDIR(st.st_mode);
    } else {
        isDir = kind != KIND_PATH || (fileAttributes & FILE_ATTRIBUTE_DIRECTORY);
    }
    item_display_name(kind, path, name, MAX_PATH);
    if (isDir) {
        copy_str(type, "File folder", 80);
    } else {
        const char *slash = strrchr(path, '/'), *dot = strrchr(slash ? slash : path, '.');
        char ext[64] = "";
        if (dot && dot[1]) {
            copy_str(ext, dot + 1, sizeof ext);
            for (char *c = ext; *c; c++)
                if (*c >= 'a' && *c <= 'z')
                    *c -= 32;
        }
        snprintf(type, 80, *ext ? "%s File" : "File", ext);
    }
    *attributes = item_attributes(kind, path);
    return (flags & SHGFI_SYSICONINDEX) ? 0 : 1;
}

intptr_t SHGetFileInfoA(const void *pathOrPidl, DWORD fileAttributes, SHFILEINFOA *info,
                        unsigned int cbInfo, unsigned int flags)
{
    char name[MAX_PATH], type[80];
    DWORD attributes;
    if (info)
        memset(info, 0, cbInfo);
    intptr_t r = file_info(pathOrPidl, fileAttributes, flags, name, type, &attributes);
    if (!info || (r == 0 && !(flags & SHGFI_SYSICONINDEX)))
        return r;
    if ((flags & SHGFI_ATTRIBUTES) && cbInfo >= offsetof(SHFILEINFOA, szDisplayName))
        info->dwAttributes = attributes;
    if ((flags & SHGFI_DISPLAYNAME) && cbInfo >= offsetof(SHFILEINFOA, szTypeName))
        copy_str(info->szDisplayName, name, MAX_PATH);
    if ((flags & SHGFI_TYPENAME) && cbInfo >= sizeof(SHFILEINFOA))
        copy_str(info->szTypeName, type, 80);
    return r;
}

intptr_t SHGetFileInfoW(const void *pathOrPidl, DWORD fileAttributes, SHFILEINFOW *info,
                        unsigned int cbInfo, unsigned int flags)
{
    char name[MAX_PATH], type[80];
    DWORD attributes;
    char *path = (flags & SHGFI_PIDL) ? NULL : w2u(pathOrPidl);
    if (info)
        memset(info, 0, cbInfo);
    intptr_t r = file_info(path ? (const void *)path : pathOrPidl, fileAttributes, flags, name, type, &attributes);
    free(path);
    if (!info || (r == 0 && !(flags & SHGFI_SYSICONINDEX)))
        return r;
    if ((flags & SHGFI_ATTRIBUTES) && cbInfo >= offsetof(SHFILEINFOW, szDisplayName))
        info->dwAttributes = attributes;
    if ((flags & SHGFI_DISPLAYNAME) && cbInfo >= offsetof(SHFILEINFOW, szTypeName))
        u2w(name, info->szDisplayName, MAX_PATH);
    if ((flags & SHGFI_TYPENAME) && cbInfo >= sizeof(SHFILEINFOW))
        u2w(type, info->szTypeName, 80);
    return r;
}

/* The buffer holds MAX_PATH characters by contract; the program passes 256, so paths are cut
   there. FALSE for the Computer folder, which has no file system path. */
BOOL SHGetPathFromIDListA(const unsigned char *pidl, char *path)
{
    const char *p;
    char out[4096];
    char kind = pidl_target(pidl, &p);
    BOOL r = item_path(kind, p, out, sizeof out);
    copy_str(path, r ? out : "", 256);
    return r;
}

BOOL SHGetPathFromIDListW(const unsigned char *pidl, WCHAR *path)
{
    const char *p;
    char out[4096];
    char kind = pidl_target(pidl, &p);
    BOOL r = item_path(kind, p, out, sizeof out);
    u2w(r ? out : "", path, 256);
    return r;
}

/* CSIDL_DESKTOP is the empty list, CSIDL_DRIVES the Computer folder, others their path. */
HRESULT SHGetSpecialFolderLocation(void *hwnd, int csidl, void **pidl)
{
    char p[4096];
    if ((csidl & 0xFF) == 0x00) {
        unsigned char *empty = malloc(2);
        empty[0] = empty[1] = 0;
        *pidl = empty;
        return S_OK;
    }
    if ((csidl & 0xFF) == 0x11) {
        *pidl = pidl_make(KIND_COMPUTER, "");
        return S_OK;
    }
    if (!csidl_path(csidl, p, sizeof p)) {
        *pidl = NULL;
        return E_INVALIDARG;
    }
    *pidl = pidl_make(KIND_PATH, p);
    return S_OK;
}

/* --- IShellFolder / IEnumIDList ----------------------------------------------------------- */
/* The shell namespace as Mono's COM interop calls it through the vtables. The desktop holds the
   Computer folder and the folders of the desktop directory; Computer holds the home folder and
   the file system root; a path folder holds its directory entries. */

typedef struct {
    uint32_t d1;
    uint16_t d2, d3;
    uint8_t d4[8];
} GUID;

static const GUID IID_IUnknown = { 0x00000000, 0, 0, { 0xC0, 0, 0, 0, 0, 0, 0, 0x46 } };
static const GUID IID_IShellFolder = { 0x000214E6, 0, 0, { 0xC0, 0, 0, 0, 0, 0, 0, 0x46 } };
static const GUID IID_IEnumIDList = { 0x000214F2, 0, 0, { 0xC0, 0, 0, 0, 0, 0, 0, 0x46 } };

typedef struct {
    void **vtbl;
    int ref;
    char kind;
    char *path;
} SHELL_FOLDER;

typedef struct {
    void **vtbl;
    int ref;
    unsigned char **items;
    size_t count, pos;
} ENUM_IDLIST;

static void *folder_new(char kind, const char *path);
static void *enum_new(unsigned char **items, size_t count);

static uint32_t com_addref(SHELL_FOLDER *self)
{
    return (uint32_t)++self->ref;
}

static uint32_t folder_release(SHELL_FOLDER *self)
{
    int r = --self->ref;
    if (r == 0) {
        free(self->path);
        free(self);
    }
    return (uint32_t)r;
}

static HRESULT folder_qi(SHELL_FOLDER *self, const GUID *riid, void **ppv)
{
    if (memcmp(riid, &IID_IUnknown, sizeof(GUID)) == 0 || memcmp(riid, &IID_IShellFolder, sizeof(GUID)) == 0) {
        com_addref(self);
        *ppv = self;
        return S_OK;
    }
    *ppv = NULL;
    return E_NOINTERFACE;
}

static HRESULT folder_not_implemented(void)
{
    return E_NOTIMPL;
}

static int by_name(const void *a, const void *b)
{
    const unsigned char *x = *(unsigned char *const *)a, *y = *(unsigned char *const *)b;
    return strcasecmp((const char *)x + 3, (const char *)y + 3);
}

#define SHCONTF_FOLDERS 0x20
#define SHCONTF_NONFOLDERS 0x40
#define SHCONTF_INCLUDEHIDDEN 0x80

/* Adds the entries of a directory (folders and/or files as flags ask), sorted by name. */
static void list_directory(const char *dir, DWORD flags, unsigned char ***items, size_t *count)
{
    DIR *d = opendir(dir);
    struct dirent *e;
    struct stat st;
    char child[8192];
    size_t start = *count;
    if (!d)
        return;
    while ((e = readdir(d)) != NULL) {
        if (strcmp(e->d_name, ".") == 0 || strcmp(e->d_name, "..") == 0)
            continue;
        if (e->d_name[0] == '.' && !(flags & SHCONTF_INCLUDEHIDDEN))
            continue;
        snprintf(child, sizeof child, "%s/%s", strcmp(dir, "/") == 0 ? "" : dir, e->d_name);
        BOOL isDir = stat(child, &st) == 0 && S_ISDIR(st.st_mode);
        if (isDir ? !(flags & SHCONTF_FOLDERS) : !(flags & SHCONTF_NONFOLDERS))
            continue;
        *items = realloc(*items, (*count + 1) * sizeof **items);
        (*items)[(*count)++] = pidl_make(KIND_PATH, child);
    }
    closedir(d);
    qsort(*items + start, *count - start, sizeof **items, by_name);
}

static HRESULT folder_enum_objects(SHELL_FOLDER *self, void *hwnd, DWORD flags, void **ppenum)
{
    unsigned char **items = NULL;
    size_t count = 0;
    char p[4096];
    if (self->kind == KIND_DESKTOP) {
        if (flags & SHCONTF_FOLDERS) {
            items = malloc(sizeof *items);
            items[count++] = pidl_make(KIND_COMPUTER, "");
        }
        csidl_path(0x10, p, sizeof p);
        if (strcmp(p, home_dir()) != 0)
            list_directory(p, flags, &items, &count);
    } else if (self->kind == KIND_COMPUTER) {
        if (flags & SHCONTF_FOLDERS) {
            items = malloc(2 * sizeof *items);
            items[count++] = pidl_make(KIND_PATH, home_dir());
            items[count++] = pidl_make(KIND_PATH, "/");
        }
    } else {
        list_directory(self->path, flags, &items, &count);
    }
    *ppenum = enum_new(items, count);
    return S_OK;
}

/* Binds to the folder the (relative or absolute) list names; only IShellFolder is offered. */
static HRESULT folder_bind_to_object(SHELL_FOLDER *self, const unsigned char *pidl, void *pbc,
                                     const GUID *riid, void **ppv)
{
    const char *path;
    struct stat st;
    *ppv = NULL;
    if (memcmp(riid, &IID_IShellFolder, sizeof(GUID)) != 0 && memcmp(riid, &IID_IUnknown, sizeof(GUID)) != 0)
        return E_NOINTERFACE;
    char kind = pidl_target(pidl, &path);
    if (!pidl || kind == KIND_DESKTOP)
        return E_INVALIDARG;
    if (kind == KIND_PATH && (stat(path, &st) != 0 || !S_ISDIR(st.st_mode)))
        return E_FAIL;
    *ppv = folder_new(kind, path);
    return S_OK;
}

static HRESULT folder_get_attributes_of(SHELL_FOLDER *self, unsigned int cidl, const unsigned char **apidl,
                                        uint32_t *rgfInOut)
{
    uint32_t all = 0xFFFFFFFFu;
    const char *path;
    if (!apidl || cidl == 0)
        return E_INVALIDARG;
    for (unsigned int i = 0; i < cidl; i++) {
        if (!apidl[i])
            return E_INVALIDARG;
        char kind = pidl_target(apidl[i], &path);
        all &= item_attributes(kind, path);
    }
    *rgfInOut = all;
    return S_OK;
}

static void *folder_vtbl[] = {
    (void *)folder_qi, (void *)com_addref, (void *)folder_release,
    (void *)folder_not_implemented,   /* ParseDisplayName */
    (void *)folder_enum_objects,      /* EnumObjects */
    (void *)folder_bind_to_object,    /* BindToObject */
    (void *)folder_not_implemented,   /* BindToStorage */
    (void *)folder_not_implemented,   /* CompareIDs */
    (void *)folder_not_implemented,   /* CreateViewObject */
    (void *)folder_get_attributes_of, /* GetAttributesOf */
    (void *)folder_not_implemented,   /* GetUIObjectOf */
    (void *)folder_not_implemented,   /* GetDisplayNameOf */
    (void *)folder_not_implemented,   /* SetNameOf */
};

static void *folder_new(char kind, const char *path)
{
    SHELL_FOLDER *f = calloc(1, sizeof *f);
    f->vtbl = folder_vtbl;
    f->ref = 1;
    f->kind = kind;
    f->path = strdup(path ? path : "");
    return f;
}

HRESULT SHGetDesktopFolder(void **ppshf)
{
    *ppshf = folder_new(KIND_DESKTOP, "");
    return S_OK;
}

static uint32_t enum_addref(ENUM_IDLIST *self)
{
    return (uint32_t)++self->ref;
}

static uint32_t enum_release(ENUM_IDLIST *self)
{
    int r = --self->ref;
    if (r == 0) {
        for (size_t i = 0; i < self->count; i++)
            free(self->items[i]);
        free(self->items);
        free(self);
    }
    return (uint32_t)r;
}

static HRESULT enum_qi(ENUM_IDLIST *self, const GUID *riid, void **ppv)
{
    if (memcmp(riid, &IID_IUnknown, sizeof(GUID)) == 0 || memcmp(riid, &IID_IEnumIDList, sizeof(GUID)) == 0) {
        enum_addref(self);
        *ppv = self;
        return S_OK;
    }
    *ppv = NULL;
    return E_NOINTERFACE;
}

/* Hands out copies of the next items; the caller frees each one. */
static HRESULT enum_next(ENUM_IDLIST *self, unsigned int celt, void **rgelt, unsigned int *fetched)
{
    unsigned int n = 0;
    while (n < celt && self->pos < self->count) {
        const unsigned char *item = self->items[self->pos++];
        size_t size = pidl_size(item);
        rgelt[n] = malloc(size);
        memcpy(rgelt[n], item, size);
        n++;
    }
    if (n < celt)
        rgelt[n] = NULL;
    if (fetched)
        *fetched = n;
    return n == celt ? S_OK : S_FALSE;
}

static HRESULT enum_skip(ENUM_IDLIST *self, unsigned int celt)
{
    size_t left = self->count - self->pos;
    self->pos += celt < left ? celt : left;
    return celt <= left ? S_OK : S_FALSE;
}

static HRESULT enum_reset(ENUM_IDLIST *self)
{
    self->pos = 0;
    return S_OK;
}

static HRESULT enum_clone(ENUM_IDLIST *self, void **ppenum)
{
    unsigned char **items = malloc((self->count ? self->count : 1) * sizeof *items);
    for (size_t i = 0; i < self->count; i++) {
        size_t size = pidl_size(self->items[i]);
        items[i] = malloc(size);
        memcpy(items[i], self->items[i], size);
    }
    ENUM_IDLIST *copy = enum_new(items, self->count);
    copy->pos = self->pos;
    *ppenum = copy;
    return S_OK;
}

static void *enum_vtbl[] = {
    (void *)enum_qi, (void *)enum_addref, (void *)enum_release,
    (void *)enum_next, (void *)enum_skip, (void *)enum_reset, (void *)enum_clone,
};

static void *enum_new(unsigned char **items, size_t count)
{
    ENUM_IDLIST *e = calloc(1, sizeof *e);
    e->vtbl = enum_vtbl;
    e->ref = 1;
    e->items = items;
    e->count = count;
    return e;
}

/* ------------------------------------------------------------------------------------------ */
/* dapsys.dll: the licence/trial engine, imported by ordinal ("#2".."#36")                    */
/* ------------------------------------------------------------------------------------------ */
/* This stand-in ALWAYS refuses: the product is not registered and the trial has expired; no key
   is valid, nothing can be installed, activated, validated or stored; every read returns NULL or
   0. Nothing (key, setting, environment variable, date) changes these answers. */

/* cArmadilloHelper.eSYS_TRIAL_VERSION_STATUS.STATUS_EVAL_VERSION_EXPIRED */
#define STATUS_EVAL_VERSION_EXPIRED 181991

BOOL dap_ReadUserString(int index, unsigned char *buffer, int length) __asm__("\"#2\"");
BOOL dap_ReadUserString(int index, unsigned char *buffer, int length) { return FALSE; }

BOOL dap_RefreshEnvironment(void) __asm__("\"#3\"");
BOOL dap_RefreshEnvironment(void) { return FALSE; }

BOOL dap_WriteUserString(int index, const WCHAR *value) __asm__("\"#4\"");
BOOL dap_WriteUserString(int index, const WCHAR *value) { return FALSE; }

BOOL dap_GetActivationState(void) __asm__("\"#5\"");
BOOL dap_GetActivationState(void) { return FALSE; }

BOOL dap_RequestOnlineActivation(void) __asm__("\"#6\"");
BOOL dap_RequestOnlineActivation(void) { return FALSE; }

int dap_ReadDaysInstalled(void) __asm__("\"#8\"");
int dap_ReadDaysInstalled(void) { return 0; }

void *dap_ReadLicenseBlob(void) __asm__("\"#9\"");
void *dap_ReadLicenseBlob(void) { return NULL; }

int dap_ReadTrialPeriodTotal(void) __asm__("\"#11\"");
int dap_ReadTrialPeriodTotal(void) { return 0; }

void *dap_ReadVersionHandle(void) __asm__("\"#12\"");
void *dap_ReadVersionHandle(void) { return NULL; }

void *dap_ReadUserName(void) __asm__("\"#13\"");
void *dap_ReadUserName(void) { return NULL; }

BOOL dap_SetEnvironmentValue(const WCHAR *name, const WCHAR *value) __asm__("\"#14\"");
BOOL dap_SetEnvironmentValue(const WCHAR *name, const WCHAR *value) { return FALSE; }

BOOL dap_VerifyLicense(void) __asm__("\"#15\"");
BOOL dap_VerifyLicense(void) { return FALSE; }

BOOL dap_ResetLicense(void) __asm__("\"#16\"");
BOOL dap_ResetLicense(void) { return FALSE; }

BOOL dap_ClearRegistration(void) __asm__("\"#17\"");
BOOL dap_ClearRegistration(void) { return FALSE; }

BOOL dap_RemoveLicenseKey(void) __asm__("\"#18\"");
BOOL dap_RemoveLicenseKey(void) { return FALSE; }

BOOL dap_InstallKeyNative(const WCHAR *name, const WCHAR *key) __asm__("\"#19\"");
BOOL dap_InstallKeyNative(const WCHAR *name, const WCHAR *key) { return FALSE; }

void *dap_ReadEnvironmentVariable(const WCHAR *name) __asm__("\"#20\"");
void *dap_ReadEnvironmentVariable(const WCHAR *name) { return NULL; }

/* Online activation: never reaches a server, never changes the caller's data. */
BOOL dap_ActivateNative(void *data, void *reserved) __asm__("\"#22\"");
BOOL dap_ActivateNative(void *data, void *reserved) { return FALSE; }

void *dap_ReadHardwareHandle(void) __asm__("\"#23\"");
void *dap_ReadHardwareHandle(void) { return NULL; }

int dap_ReadDaysLeft(void) __asm__("\"#29\"");
int dap_ReadDaysLeft(void) { return 0; }

void *dap_ReadRegisteredKey(void) __asm__("\"#30\"");
void *dap_ReadRegisteredKey(void) { return NULL; }

BOOL dap_InstallLicenseKey(const WCHAR *key) __asm__("\"#31\"");
BOOL dap_InstallLicenseKey(const WCHAR *key) { return FALSE; }

BOOL dap_CheckRegistered(void) __asm__("\"#32\"");
BOOL dap_CheckRegistered(void) { return FALSE; }

BOOL dap_ValidateKey(const WCHAR *key) __asm__("\"#33\"");
BOOL dap_ValidateKey(const WCHAR *key) { return FALSE; }

int dap_ReadTrialStatus(void) __asm__("\"#34\"");
int dap_ReadTrialStatus(void) { return STATUS_EVAL_VERSION_EXPIRED; }

/* The trial is expired already; expiring it again changes nothing. */
int dap_ExpireTrial(void) __asm__("\"#35\"");
int dap_ExpireTrial(void) { return STATUS_EVAL_VERSION_EXPIRED; }

int dap_ReadActivationCode(void) __asm__("\"#36\"");
int dap_ReadActivationCode(void) { return 0; }
