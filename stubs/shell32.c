/* Stand-in for shell32.dll's SHFileOperation under Mono (shared/GAPS.md §5): FO_DELETE with
   FOF_ALLOWUNDO moves each path of the double-NUL list into the freedesktop trash. */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <time.h>
#include <unistd.h>
#include <sys/stat.h>
#include <libgen.h>

#pragma pack(push, 1)
typedef struct {
    void *hwnd;
    unsigned int wFunc;
    const char *pFrom;
    const char *pTo;
    unsigned short fFlags;
    int fAnyOperationsAborted;
    void *hNameMappings;
    const char *lpszProgressTitle;
} SHFILEOPSTRUCT;
#pragma pack(pop)

static void make_dirs(const char *dir)
{
    char buf[4096], *s;
    snprintf(buf, sizeof buf, "%s", dir);
    for (s = buf + 1; *s; s++)
        if (*s == '/') { *s = '\0'; mkdir(buf, 0700); *s = '/'; }
    mkdir(buf, 0700);
}

static int trash_one(const char *path, const char *trash)
{
    char files[4096], info[4096], name[1024], target[4096], infofile[4096], full[4096], copy[4096];
    struct stat st;
    int i;
    FILE *f;
    time_t now = time(NULL);
    snprintf(files, sizeof files, "%s/files", trash);
    snprintf(info, sizeof info, "%s/info", trash);
    make_dirs(files);
    make_dirs(info);
    snprintf(copy, sizeof copy, "%s", path);
    snprintf(name, sizeof name, "%s", basename(copy));
    snprintf(target, sizeof target, "%s/%s", files, name);
    for (i = 2; stat(target, &st) == 0; i++)
        snprintf(target, sizeof target, "%s/%s.%d", files, name, i);
    if (!realpath(path, full) || rename(path, target) != 0) return 1;
    snprintf(infofile, sizeof infofile, "%s/%s.trashinfo", info, strrchr(target, '/') + 1);
    if ((f = fopen(infofile, "w"))) {
        char date[32];
        strftime(date, sizeof date, "%Y-%m-%dT%H:%M:%S", localtime(&now));
        fprintf(f, "[Trash Info]\nPath=%s\nDeletionDate=%s\n", full, date);
        fclose(f);
    }
    return 0;
}

int SHFileOperation(SHFILEOPSTRUCT *op)
{
    char trash[4096];
    const char *p, *data = getenv("XDG_DATA_HOME");
    int failed = 0;
    if (op->wFunc != 3 || !op->pFrom) return 1;
    if (data && *data) snprintf(trash, sizeof trash, "%s/Trash", data);
    else snprintf(trash, sizeof trash, "%s/.local/share/Trash", getenv("HOME") ? getenv("HOME") : ".");
    for (p = op->pFrom; *p; p += strlen(p) + 1)
        failed |= trash_one(p, trash);
    return failed;
}
