/*
 * 替身（stand-in）：kernel32 的 INI 读写函数 GetPrivateProfileString 与
 * WritePrivateProfileString，供 Linux 上的 IniFile 使用（libkernel32.so）。
 * 路径中的 '\' 按 '/' 读取。
 */
#include <ctype.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

/* 读入整个文件，'\' 换成 '/' 后打开；文件不存在返回 NULL */
static char *read_file(const char *filePath, char *path, size_t pathSize)
{
    snprintf(path, pathSize, "%s", filePath);
    for (char *p = path; *p; p++)
        if (*p == '\\')
            *p = '/';
    FILE *f = fopen(path, "rb");
    if (!f)
        return NULL;
    fseek(f, 0, SEEK_END);
    long n = ftell(f);
    fseek(f, 0, SEEK_SET);
    char *text = malloc(n + 1);
    text[fread(text, 1, n, f)] = '\0';
    fclose(f);
    return text;
}

/* 去掉首尾空白，返回长度 */
static size_t trim(const char **s, size_t n)
{
    while (n && isspace((unsigned char)**s)) { (*s)++; n--; }
    while (n && isspace((unsigned char)(*s)[n - 1])) n--;
    return n;
}

static int same(const char *s, size_t n, const char *name)
{
    return strlen(name) == n && strncasecmp(s, name, n) == 0;
}

/*
 * 在 text 中查找 [section] 的 key。
 * 找到节时 *sectionEnd 为该节最后一个非空行之后的位置，否则为 NULL；
 * 找到键时 *line、*lineEnd 为该行，*value、*valueLen 为其值，否则 *line 为 NULL。
 */
static void find(const char *text, const char *section, const char *key, const char **sectionEnd,
                 const char **line, const char **lineEnd, const char **value, size_t *valueLen)
{
    int inSection = 0;
    *sectionEnd = *line = NULL;
    for (const char *p = text; *p;)
    {
        const char *end = strchr(p, '\n');
        const char *next = end ? end + 1 : p + strlen(p);
        const char *stop = end ? end : next;
        const char *s = p;
        size_t n = trim(&s, stop - p);
        if (n && s[0] == '[')
        {
            if (inSection)
                return;
            const char *name = s + 1;
            const char *close = memchr(name, ']', n - 1);
            size_t nameLen = close ? trim(&name, close - name) : 0;
            inSection = close && same(name, nameLen, section);
            if (inSection)
                *sectionEnd = next;
        }
        else if (inSection && n)
        {
            const char *eq = memchr(s, '=', n);
            size_t keyLen = eq ? trim(&s, eq - s) : 0;
            *sectionEnd = next;
            if (eq && *line == NULL && same(s, keyLen, key))
            {
                *line = p;
                *lineEnd = next;
                *value = eq + 1;
                *valueLen = trim(value, stop - (eq + 1));
            }
        }
        p = next;
    }
}

int GetPrivateProfileString(const char *section, const char *key, const char *def,
                            char *retVal, int size, const char *filePath)
{
    char path[4096];
    char *text = read_file(filePath, path, sizeof path);
    const char *sectionEnd, *line = NULL, *lineEnd, *value;
    size_t n;
    if (text)
        find(text, section, key, &sectionEnd, &line, &lineEnd, &value, &n);
    if (!line)
    {
        value = def ? def : "";
        n = strlen(value);
    }
    if (n > (size_t)size - 1)
        n = size - 1;
    memcpy(retVal, value, n);
    retVal[n] = '\0';
    free(text);
    return (int)n;
}

long WritePrivateProfileString(const char *section, const char *key, const char *val, const char *filePath)
{
    char path[4096];
    char *text = read_file(filePath, path, sizeof path);
    const char *sectionEnd, *line, *lineEnd, *value;
    size_t n;
    if (!text)
        text = calloc(1, 1);
    find(text, section, key, &sectionEnd, &line, &lineEnd, &value, &n);
    FILE *f = fopen(path, "wb");
    if (!f)
    {
        free(text);
        return 0;
    }
    if (line)
        fprintf(f, "%.*s%s=%s\n%s", (int)(line - text), text, key, val, lineEnd);
    else if (sectionEnd)
        fprintf(f, "%.*s%s%s=%s\n%s", (int)(sectionEnd - text), text,
                sectionEnd > text && sectionEnd[-1] != '\n' ? "\n" : "", key, val, sectionEnd);
    else
        fprintf(f, "%s%s[%s]\n%s=%s\n", text,
                *text && text[strlen(text) - 1] != '\n' ? "\n" : "", section, key, val);
    fclose(f);
    free(text);
    return 1;
}
