/*
 * winpath.c - a stand-in for the Windows file system that the add-in's code
 * expects: drive C:, backslashes as separators and case-insensitive names.
 * It is preloaded into Mono (LD_PRELOAD=libwinpath.so) and rewrites the path
 * arguments of the libc file calls that Mono makes:
 *   - "C:" (or "c:") at the start of the path, or right after a '/' (Mono puts
 *     the working folder before a relative "C:\x"), and followed by '\', '/'
 *     or the end, becomes the drive root: "/", or the folder named by
 *     WINPATH_C when that is set and not empty; what stood before it is dropped;
 *   - every '\' becomes '/';
 *   - a path that then does not exist is looked up part by part ignoring ASCII
 *     case; a part with no match is kept as written, and so is the rest.
 * Paths with neither a drive nor a backslash pass unchanged. Two narrow
 * additions cover what Mono does to such paths itself: on_drive (Process.Start
 * strips the "C:") and mkdir (Directory.CreateDirectory cannot see the parent
 * folders behind backslashes).
 * Build: gcc -shared -fPIC -O2 -o libwinpath.so winpath.c -ldl
 */
#define _GNU_SOURCE
#undef _FORTIFY_SOURCE /* its inline open() would clash with ours */
#include <dirent.h>
#include <dlfcn.h>
#include <errno.h>
#include <fcntl.h>
#include <limits.h>
#include <pthread.h>
#include <stdarg.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>
#include <sys/time.h>
#include <unistd.h>
#include <utime.h>

/* Old glibc stat entry points, still exported but no longer declared. */
int __xstat(int ver, const char *path, struct stat *st);
int __lxstat(int ver, const char *path, struct stat *st);
int __xstat64(int ver, const char *path, struct stat64 *st);
int __lxstat64(int ver, const char *path, struct stat64 *st);

#define FUNCS(X) X(open) X(open64) X(openat) X(openat64) X(stat) X(lstat) \
    X(stat64) X(lstat64) X(__xstat) X(__lxstat) X(__xstat64) X(__lxstat64) \
    X(access) X(opendir) X(mkdir) X(rmdir) X(unlink) X(rename) X(realpath) \
    X(readlink) X(chmod) X(link) X(symlink) X(utime) X(utimes)
#define DECLARE(f) static __typeof__(f) *real_##f;
#define LOOKUP(f) real_##f = (__typeof__(f) *)dlsym(RTLD_NEXT, #f);
FUNCS(DECLARE)

static const char *drive_c; /* what "C:" stands for; "" means "/" */
static pthread_once_t once = PTHREAD_ONCE_INIT;

static void init(void)
{
    FUNCS(LOOKUP)
    drive_c = getenv("WINPATH_C");
    if (!drive_c)
        drive_c = "";
}

static int lower(int c) { return c >= 'A' && c <= 'Z' ? c + 32 : c; }

static int same_ignoring_case(const char *a, const char *b)
{
    while (*a && lower((unsigned char)*a) == lower((unsigned char)*b))
        a++, b++;
    return *a == *b;
}

static int exists(const char *path)
{
    struct stat st;
    return fstatat(AT_FDCWD, path, &st, AT_SYMLINK_NOFOLLOW) == 0;
}

/* Replaces the last part of path, name (NUL-terminated, inside path), by an
 * entry of its parent folder whose name matches ignoring case. */
static int find_ignoring_case(char *path, char *name)
{
    char *parent = name == path ? "." : name == path + 1 ? "/" : path;
    int found = 0;
    if (parent == path)
        name[-1] = '\0';
    DIR *dir = real_opendir(parent);
    if (parent == path)
        name[-1] = '/';
    if (!dir)
        return 0;
    for (struct dirent *e; !found && (e = readdir(dir));)
        if (same_ignoring_case(e->d_name, name)) {
            memcpy(name, e->d_name, strlen(name)); /* same length: ASCII case */
            found = 1;
        }
    closedir(dir);
    return found;
}

static void resolve_case(char *path)
{
    if (exists(path))
        return;
    for (char *part = path; *part;) {
        while (*part == '/')
            part++;
        if (!*part)
            break;
        char *end = part + strcspn(part, "/"), sep = *end;
        *end = '\0';
        int ok = exists(path) || find_ignoring_case(path, part);
        *end = sep;
        if (!ok)
            return; /* keep this part and the rest as written */
        part = end;
    }
}

/* Where "C:" stands as a drive: at the start or after '/', then '\', '/' or end. */
static const char *find_drive(const char *p)
{
    for (const char *c = strchr(p, ':'); c; c = strchr(c + 1, ':'))
        if (c > p && lower((unsigned char)c[-1]) == 'c' && (c == p + 1 || c[-2] == '/')
            && (c[1] == '\0' || c[1] == '\\' || c[1] == '/'))
            return c - 1;
    return NULL;
}

/* Writes what "C:" stands for into buf, without a trailing '/'. */
static size_t drive_root(char *buf)
{
    size_t n = strlen(drive_c);
    while (n > 0 && drive_c[n - 1] == '/')
        n--;
    if (n >= PATH_MAX / 2)
        n = 0; /* a WINPATH_C this long is no use */
    memcpy(buf, drive_c, n);
    return n;
}

/* Returns path itself, or its Linux form written into buf (PATH_MAX bytes). */
static const char *winpath(const char *path, char *buf)
{
    __asm__("" : "+r"(path)); /* the libc headers say non-null; keep the check */
    if (!path || !strpbrk(path, "\\:"))
        return path;
    const char *drive = find_drive(path), *rest = drive ? drive + 2 : path;
    if (!drive && !strchr(path, '\\'))
        return path;
    size_t n = drive ? drive_root(buf) : 0, len = strlen(rest);
    if (n + len + 2 > PATH_MAX)
        return path; /* too long: let the real call decide */
    for (size_t i = 0; i < len; i++)
        buf[n++] = rest[i] == '\\' ? '/' : rest[i];
    if (n == 0)
        buf[n++] = '/'; /* "C:" alone */
    buf[n] = '\0';
    int saved = errno;
    resolve_case(buf);
    errno = saved;
    return buf;
}

/* Mono's Process.Start drops the "C:" of "C:\magfire\x.exe" itself and asks
 * for "/magfire/x.exe". So a rooted path that is missing is tried once more
 * as a path on drive C: when WINPATH_C names the drive, or else when its
 * first part is missing at "/" too (to find it ignoring case).
 * Returns that path in buf, or NULL when there is nothing else to try. */
static const char *on_drive(const char *path, char *buf)
{
    if (!path || path[0] != '/')
        return NULL;
    int saved = errno;
    size_t first = 1 + strcspn(path + 1, "/"), len = strlen(path), n;
    const char *found = NULL;
    if (first < PATH_MAX) {
        memcpy(buf, path, first);
        buf[first] = '\0';
        if ((drive_c[0] || !exists(buf)) && (n = drive_root(buf)) + len < PATH_MAX) {
            memcpy(buf + n, path, len + 1);
            resolve_case(buf);
            found = strcmp(buf, path) ? buf : NULL;
        }
    }
    errno = saved;
    return found;
}

/* Defines f, calling the real f with its path argument p in Linux form. */
#define WRAP(ret, f, params, args, fail, before) \
    ret f params \
    { \
        char buf[PATH_MAX]; \
        const char *orig = p; \
        before; \
        pthread_once(&once, init); \
        p = winpath(orig, buf); \
        ret r = real_##f args; \
        if (r == fail && errno == ENOENT && p == orig && (p = on_drive(orig, buf))) \
            r = real_##f args; \
        return r; \
    }

/* The same for the calls with two paths, p and q. */
#define WRAP2(f) \
    int f(const char *p, const char *q) \
    { \
        char b1[PATH_MAX], b2[PATH_MAX]; \
        pthread_once(&once, init); \
        return real_##f(winpath(p, b1), winpath(q, b2)); \
    }

#define OPEN_MODE \
    mode_t mode = 0; \
    if ((flags & O_CREAT) || (flags & O_TMPFILE) == O_TMPFILE) { \
        va_list ap; \
        va_start(ap, flags); \
        mode = va_arg(ap, mode_t); \
        va_end(ap); \
    }

WRAP(int, open, (const char *p, int flags, ...), (p, flags, mode), -1, OPEN_MODE)
WRAP(int, open64, (const char *p, int flags, ...), (p, flags, mode), -1, OPEN_MODE)
WRAP(int, openat, (int fd, const char *p, int flags, ...), (fd, p, flags, mode), -1, OPEN_MODE)
WRAP(int, openat64, (int fd, const char *p, int flags, ...), (fd, p, flags, mode), -1, OPEN_MODE)
WRAP(int, stat, (const char *p, struct stat *st), (p, st), -1, )
WRAP(int, lstat, (const char *p, struct stat *st), (p, st), -1, )
WRAP(int, stat64, (const char *p, struct stat64 *st), (p, st), -1, )
WRAP(int, lstat64, (const char *p, struct stat64 *st), (p, st), -1, )
WRAP(int, __xstat, (int v, const char *p, struct stat *st), (v, p, st), -1, )
WRAP(int, __lxstat, (int v, const char *p, struct stat *st), (v, p, st), -1, )
WRAP(int, __xstat64, (int v, const char *p, struct stat64 *st), (v, p, st), -1, )
WRAP(int, __lxstat64, (int v, const char *p, struct stat64 *st), (v, p, st), -1, )
WRAP(int, access, (const char *p, int mode), (p, mode), -1, )
WRAP(DIR *, opendir, (const char *p), (p), NULL, )
WRAP(int, rmdir, (const char *p), (p), -1, )
WRAP(int, unlink, (const char *p), (p), -1, )
WRAP(char *, realpath, (const char *p, char *out), (p, out), NULL, )
WRAP(ssize_t, readlink, (const char *p, char *out, size_t n), (p, out, n), -1, )
WRAP(int, chmod, (const char *p, mode_t mode), (p, mode), -1, )
WRAP(int, symlink, (const char *target, const char *p), (target, p), -1, )
WRAP(int, utime, (const char *p, const struct utimbuf *t), (p, t), -1, )
WRAP(int, utimes, (const char *p, const struct timeval t[2]), (p, t), -1, )
WRAP2(rename)
WRAP2(link)

/* Mono makes the missing parents of a new folder itself, but cannot see the
 * ones hidden behind backslashes ("/work/C:\magfire\new\sub"): make them. */
int mkdir(const char *p, mode_t mode)
{
    char buf[PATH_MAX];
    pthread_once(&once, init);
    const char *q = winpath(p, buf);
    int r = real_mkdir(q, mode);
    if (r < 0 && errno == ENOENT && q == p && (q = on_drive(p, buf)))
        r = real_mkdir(q, mode);
    else if (r < 0 && errno == ENOENT && q == buf && strchr(p, '\\')) {
        for (char *s = buf + 1; (s = strchr(s, '/')); *s++ = '/') {
            *s = '\0';
            real_mkdir(buf, mode);
        }
        r = real_mkdir(buf, mode);
    }
    return r;
}
