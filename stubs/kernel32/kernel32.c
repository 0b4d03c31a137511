/*
 * Stand-in for the Windows kernel32 INI-file calls that TalnoVel's IniFile imports
 * (GetPrivateProfileString, GetPrivateProfileSectionNames). Built as libkernel32.so; the
 * dllmap in TalnoVel.dll.config points "kernel32" at it. It reads real INI files: sections and
 * keys match without regard to case, ';' starts a comment line, values are trimmed and lose
 * one pair of surrounding quotes, and '\' in the file path is taken as '/'.
 */
#include <ctype.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

static char *trim(char *s)
{
    char *end;
    while (isspace((unsigned char)*s))
        s++;
    end = s + strlen(s);
    while (end > s && isspace((unsigned char)end[-1]))
        *--end = '\0';
    return s;
}

static FILE *open_ini(const char *path)
{
    char buf[4096];
    size_t i;
    if (path == NULL)
        return NULL;
    for (i = 0; path[i] != '\0' && i < sizeof(buf) - 1; i++)
        buf[i] = path[i] == '\\' ? '/' : path[i];
    buf[i] = '\0';
    return fopen(buf, "r");
}

/* Appends a NUL-terminated item to a NUL-separated list; returns 0 when it did not fit. */
static int append_item(char *out, unsigned int size, unsigned int *pos, const char *item)
{
    size_t len = strlen(item);
    if (*pos + len + 2 > size)
        return 0;
    memcpy(out + *pos, item, len + 1);
    *pos += (unsigned int)len + 1;
    return 1;
}

/* Copies a string cut to the buffer; returns the characters copied. */
static int copy_value(char *out, int size, const char *value)
{
    int len = (int)strlen(value);
    if (size <= 0)
        return 0;
    if (len > size - 1)
        len = size - 1;
    memcpy(out, value, len);
    out[len] = '\0';
    return len;
}

/*
 * section NULL: every section name; key NULL: every key of the section (names separated by
 * NUL, ending with two); else the key's value, or def when the key is absent.
 */
int GetPrivateProfileString(const char *section, const char *key, const char *def,
                            char *out, int size, const char *path)
{
    char line[4096];
    int in_section = 0;
    unsigned int pos = 0;
    FILE *f = open_ini(path);

    if (out == NULL || size <= 0)
        return 0;
    out[0] = '\0';
    if (section == NULL || key == NULL)
        out[1 < size ? 1 : 0] = '\0';

    while (f != NULL && fgets(line, sizeof(line), f) != NULL) {
        char *s = trim(line);
        char *eq;
        if (*s == '\0' || *s == ';')
            continue;
        if (*s == '[') {
            char *close = strchr(s, ']');
            if (close == NULL)
                continue;
            *close = '\0';
            s = trim(s + 1);
            if (section == NULL) {
                if (!append_item(out, (unsigned int)size, &pos, s))
                    break;
            } else {
                in_section = strcasecmp(s, section) == 0;
            }
            continue;
        }
        if (section == NULL || !in_section)
            continue;
        eq = strchr(s, '=');
        if (eq != NULL)
            *eq = '\0';
        if (key == NULL) {
            if (!append_item(out, (unsigned int)size, &pos, trim(s)))
                break;
            continue;
        }
        if (eq != NULL && strcasecmp(trim(s), key) == 0) {
            char *value = trim(eq + 1);
            size_t len = strlen(value);
            if (len >= 2 && (value[0] == '"' || value[0] == '\'') && value[len - 1] == value[0]) {
                value[len - 1] = '\0';
                value++;
            }
            fclose(f);
            return copy_value(out, size, value);
        }
    }
    if (f != NULL)
        fclose(f);
    if (section == NULL || key == NULL) {
        out[pos < (unsigned int)size ? pos : (unsigned int)size - 1] = '\0';
        return (int)pos;
    }
    return copy_value(out, size, def != NULL ? def : "");
}

/* Every section name, separated by NUL and ending with two; returns the length without the last. */
unsigned int GetPrivateProfileSectionNames(char *out, unsigned int size, const char *path)
{
    return (unsigned int)GetPrivateProfileString(NULL, NULL, "", out, (int)size, path);
}
