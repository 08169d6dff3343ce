/* Stand-in for Windows' kernel32 on Linux: GetPrivateProfileString and WritePrivateProfileString,
   the two ini functions that Utils calls. Built by the build as libkernel32.so next to each
   executable and test assembly. */
#include <ctype.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

static FILE *open_ini(const char *path, const char *mode)
{
    char unix_path[4096];
    char *p;
    snprintf(unix_path, sizeof unix_path, "%s", path);
    for (p = unix_path; *p; p++)
        if (*p == '\\')
            *p = '/';
    return fopen(unix_path, mode);
}

static char *trim(char *s)
{
    char *end = s + strlen(s);
    while (isspace((unsigned char)*s))
        s++;
    while (end > s && isspace((unsigned char)end[-1]))
        *--end = '\0';
    return s;
}

/* Returns 1 and sets *name when line is "[name]". */
static int section_of(char *line, char **name)
{
    char *s = trim(line), *close = strchr(s, ']');
    if (*s != '[' || !close)
        return 0;
    *close = '\0';
    *name = trim(s + 1);
    return 1;
}

/* Returns the value when line is "key=value" for this key, else NULL. */
static char *value_of(char *line, const char *key)
{
    char *eq = strchr(line, '=');
    if (!eq)
        return NULL;
    *eq = '\0';
    return strcasecmp(trim(line), key) == 0 ? trim(eq + 1) : NULL;
}

int GetPrivateProfileString(const char *section, const char *key, const char *def, char *ret, int size, const char *path)
{
    char line[4096], copy[4096], *name, *value = NULL;
    int in_section = 0;
    FILE *f = open_ini(path, "r");
    while (f && !value && fgets(line, sizeof line, f))
    {
        if (section_of(strcpy(copy, line), &name))
            in_section = strcasecmp(name, section) == 0;
        else if (in_section)
            value = value_of(line, key);
    }
    snprintf(ret, size, "%s", value ? value : def ? def : "");
    if (f)
        fclose(f);
    return (int)strlen(ret);
}

long WritePrivateProfileString(const char *section, const char *key, const char *val, const char *path)
{
    char line[4096], copy[4096], *name, *text = NULL;
    size_t length = 0;
    int in_section = 0, found_section = 0, written = 0;
    FILE *f = open_ini(path, "r");
    if (!val)
        val = "";
    /* Copy every line, replacing the key's line or adding it at the end of its section. */
    while (f && fgets(line, sizeof line, f))
    {
        char entry[4096] = "";
        int is_section = section_of(strcpy(copy, line), &name);
        if (is_section && in_section && !written)
            written = snprintf(entry, sizeof entry, "%s=%s\n", key, val);
        if (is_section)
            found_section |= in_section = strcasecmp(name, section) == 0;
        else if (in_section && !written && value_of(strcpy(copy, line), key))
            written = snprintf(line, sizeof line, "%s=%s\n", key, val);
        text = realloc(text, length + strlen(entry) + strlen(line) + 1);
        length += sprintf(text + length, "%s%s", entry, line);
    }
    if (f)
        fclose(f);
    f = open_ini(path, "w");
    if (!f)
    {
        free(text);
        return 0;
    }
    if (length)
        fputs(text, f);
    if (!found_section)
        fprintf(f, "%s[%s]\n", length && text[length - 1] != '\n' ? "\n" : "", section);
    if (!written)
        fprintf(f, "%s%s=%s\n", found_section && text[length - 1] != '\n' ? "\n" : "", key, val);
    free(text);
    return fclose(f) == 0;
}
