/*
 * stubs/kernel32.c: Mono 用の代替 (stand-in) です。Windows の kernel32.dll のうち
 * IniFile が呼ぶ GetPrivateProfileString / WritePrivateProfileString だけを、
 * INI ファイルを実際に読み書きする形で置き換えます。パス中の '\' は '/' として読みます。
 */
#include <ctype.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

static char *unix_path(const char *path)
{
	char *p = strdup(path), *c;
	for (c = p; *c; c++)
		if (*c == '\\')
			*c = '/';
	return p;
}

static char *read_all(const char *path)
{
	FILE *f = fopen(path, "rb");
	long n;
	char *buf;
	if (!f)
		return strdup("");
	fseek(f, 0, SEEK_END);
	n = ftell(f);
	fseek(f, 0, SEEK_SET);
	buf = malloc(n + 1);
	n = (long)fread(buf, 1, n, f);
	buf[n] = '\0';
	fclose(f);
	return buf;
}

/* 行 [s, e) の前後の空白を除いた範囲を返します。 */
static void trim(const char **s, const char **e)
{
	while (*s < *e && isspace((unsigned char)**s))
		(*s)++;
	while (*e > *s && isspace((unsigned char)(*e)[-1]))
		(*e)--;
}

static int same(const char *s, const char *e, const char *name)
{
	return (size_t)(e - s) == strlen(name) && strncasecmp(s, name, e - s) == 0;
}

/*
 * section のキー key の行を探します。見つかれば値の範囲を *vs, *ve に、行の範囲を
 * *ls, *le に入れて 1 を返します。無ければ *ls にキーを足す位置 (セクションの最後の行の後、
 * セクションが無ければ NULL) を入れて 0 を返します。
 */
static int find_key(const char *text, const char *section, const char *key,
	const char **vs, const char **ve, const char **ls, const char **le)
{
	const char *line = text, *insert = NULL;
	int in_section = 0;
	while (*line) {
		const char *end = strchr(line, '\n'), *s = line, *e;
		if (!end)
			end = line + strlen(line);
		e = end;
		trim(&s, &e);
		if (s < e && *s == '[') {
			const char *close = memchr(s, ']', e - s);
			const char *ns = s + 1, *ne = close ? close : e;
			trim(&ns, &ne);
			in_section = same(ns, ne, section);
		} else if (in_section && s < e && *s != ';') {
			const char *eq = memchr(s, '=', e - s);
			if (eq) {
				const char *ks = s, *ke = eq;
				trim(&ks, &ke);
				if (same(ks, ke, key)) {
					*vs = eq + 1;
					*ve = e;
					trim(vs, ve);
					*ls = line;
					*le = *end ? end + 1 : end;
					return 1;
				}
			}
		}
		line = *end ? end + 1 : end;
		if (in_section)
			insert = line;
	}
	*ls = insert;
	return 0;
}

int GetPrivateProfileString(const char *section, const char *key, const char *def,
	char *buf, int size, const char *file)
{
	char *path = unix_path(file), *text = read_all(path);
	const char *vs, *ve, *ls, *le;
	const char *value = def ? def : "";
	size_t n = strlen(value);
	if (section && key && find_key(text, section, key, &vs, &ve, &ls, &le)) {
		value = vs;
		n = ve - vs;
	}
	if (size <= 0) {
		n = 0;
	} else {
		if (n > (size_t)size - 1)
			n = size - 1;
		memcpy(buf, value, n);
		buf[n] = '\0';
	}
	free(text);
	free(path);
	return (int)n;
}

int WritePrivateProfileString(const char *section, const char *key, const char *value,
	const char *file)
{
	char *path = unix_path(file), *text = read_all(path);
	const char *vs, *ve, *ls, *le;
	FILE *f;
	if (!section || !key || !value) {
		free(text);
		free(path);
		return 0;
	}
	f = fopen(path, "wb");
	if (!f) {
		free(text);
		free(path);
		return 0;
	}
	if (find_key(text, section, key, &vs, &ve, &ls, &le)) {
		fwrite(text, 1, ls - text, f);
		fprintf(f, "%s=%s\n", key, value);
		fputs(le, f);
	} else if (ls) {
		fwrite(text, 1, ls - text, f);
		if (ls > text && ls[-1] != '\n')
			fputc('\n', f);
		fprintf(f, "%s=%s\n", key, value);
		fputs(ls, f);
	} else {
		fputs(text, f);
		if (*text && text[strlen(text) - 1] != '\n')
			fputc('\n', f);
		fprintf(f, "[%s]\n%s=%s\n", section, key, value);
	}
	fclose(f);
	free(text);
	free(path);
	return 1;
}
