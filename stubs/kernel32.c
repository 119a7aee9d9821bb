/* Stand-in for KERNEL32.DLL's INI calls under Mono (shared/GAPS.md §5): reads and writes the
   INI file for real: [section] lines, key=value lines, names matched without case. */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <ctype.h>

static char *trim(char *s)
{
    char *e;
    while (isspace((unsigned char)*s)) s++;
    e = s + strlen(s);
    while (e > s && isspace((unsigned char)e[-1])) *--e = '\0';
    return s;
}

static FILE *open_ini(const char *path, const char *mode)
{
    char fixed[4096];
    size_t i;
    snprintf(fixed, sizeof fixed, "%s", path);
    for (i = 0; fixed[i]; i++) if (fixed[i] == '\\') fixed[i] = '/';
    return fopen(fixed, mode);
}

/* Reads the whole file into lines; returns the count, or 0 when the file is missing. */
static int read_lines(const char *path, char lines[][1024], int max)
{
    FILE *f = open_ini(path, "r");
    int n = 0;
    if (!f) return 0;
    while (n < max && fgets(lines[n], 1024, f)) {
        lines[n][strcspn(lines[n], "\r\n")] = '\0';
        n++;
    }
    fclose(f);
    return n;
}

/* Finds key in section: returns its line, and sets *last to the section's last line (-1: no section). */
static int find_key(char lines[][1024], int n, const char *app, const char *key, int *last)
{
    int i, in = 0;
    *last = -1;
    for (i = 0; i < n; i++) {
        char buf[1024], *t;
        strcpy(buf, lines[i]);
        t = trim(buf);
        if (*t == '[') {
            char *end = strchr(t, ']');
            if (end) *end = '\0';
            in = strcasecmp(trim(t + 1), app) == 0;
            if (in) *last = i;
            continue;
        }
        if (!in) continue;
        if (*t) *last = i;
        char *eq = strchr(t, '=');
        if (eq) {
            *eq = '\0';
            if (strcasecmp(trim(t), key) == 0) return i;
        }
    }
    return -1;
}

static char lines[2048][1024];

unsigned GetPrivateProfileString(const char *app, const char *key, const char *def, char *ret, unsigned size, const char *path)
{
    int n = read_lines(path, lines, 2048), last;
    int at = find_key(lines, n, app, key, &last);
    const char *value = def ? def : "";
    char buf[1024];
    if (at >= 0) {
        strcpy(buf, strchr(lines[at], '=') + 1);
        value = trim(buf);
    }
    if (size == 0) return 0;
    snprintf(ret, size, "%s", value);
    return (unsigned)strlen(ret);
}

unsigned GetPrivateProfileInt(const char *app, const char *key, int def, const char *path)
{
    char buf[64];
    if (GetPrivateProfileString(app, key, "", buf, sizeof buf, path) == 0) return (unsigned)def;
    return (unsigned)strtol(buf, NULL, 10);
}

unsigned WritePrivateProfileString(const char *app, const char *key, const char *value, const char *path)
{
    int n = read_lines(path, lines, 2047), last, i;
    int at = find_key(lines, n, app, key, &last);
    FILE *f;
    if (at >= 0) {
        snprintf(lines[at], 1024, "%s=%s", key, value);
    } else if (last >= 0) {
        memmove(lines[last + 2], lines[last + 1], (size_t)(n - last - 1) * sizeof lines[0]);
        snprintf(lines[last + 1], 1024, "%s=%s", key, value);
        n++;
    }
    f = open_ini(path, "w");
    if (!f) return 0;
    for (i = 0; i < n; i++) fprintf(f, "%s\n", lines[i]);
    if (at < 0 && last < 0) fprintf(f, "[%s]\n%s=%s\n", app, key, value);
    return fclose(f) == 0;
}
