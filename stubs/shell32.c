/*
 * stubs/shell32.c: Mono 用の代替 (stand-in) です。AboutForm が呼ぶ SHGetFileInfo だけを
 * 置き換えます。アイコンは見つからないものとして 0 を返し、構造体には触れません。
 */
void *SHGetFileInfo(const char *path, int attributes, void *info, int size, int flags)
{
	return 0;
}
