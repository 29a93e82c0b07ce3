/* Stand-in for the Windows calls (User32, advapi32.dll) and the Keyman engine (keyman32.dll) that
 * KeymanLink makes, for running it where neither exists. Mono maps those DLL names here through
 * KeymanLink.dll.config. It works from the folder named by KEYMAN_STUB_DIR:
 *   registry.txt   lines of  key<TAB>value name<TAB>string data, key as HKLM\...
 *   keyboards.txt  lines of  Keyman ID<TAB>name<TAB>1 if loaded, else 0
 *   <title>        a window with that title is open while a file of that name exists
 *   active         the active keyboard's Keyman ID, written when the select message is posted
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <stdint.h>
#include <unistd.h>

#define ERROR_SUCCESS 0
#define ERROR_FILE_NOT_FOUND 2
#define ERROR_INVALID_HANDLE 6
#define ERROR_INVALID_PARAMETER 87
#define ERROR_MORE_DATA 234
#define REG_SZ 1
#define MAX_ENTRIES 64

typedef struct {
	int KeymanID, HotKey, KeyboardID;
	char KbdName[256];
	int pKeyboard, nIMDLLs, IMDLLs;
} KEYBOARDINFO;

static char open_keys[MAX_ENTRIES][512];
static char messages[MAX_ENTRIES][256];

static void data_path(char *path, size_t size, const char *name)
{
	const char *dir = getenv("KEYMAN_STUB_DIR");
	snprintf(path, size, "%s/%s", dir ? dir : ".", name);
}

static FILE *open_data(const char *name, const char *mode)
{
	char path[1024];
	data_path(path, sizeof path, name);
	return fopen(path, mode);
}

/* Splits a line at tabs into at most n fields; returns how many it found. */
static int split(char *line, char **fields, int n)
{
	int count = 0;
	memset(fields, 0, n * sizeof *fields);
	line[strcspn(line, "\r\n")] = 0;
	while (count < n) {
		fields[count++] = line;
		line = strchr(line, '\t');
		if (!line)
			break;
		*line++ = 0;
	}
	return count;
}

/* Finds the registry line for key (and value name, unless NULL); copies its data into data. */
static int find_registry(const char *key, const char *name, char *data, size_t size)
{
	char line[2048], *f[3];
	int found = 0;
	FILE *file = open_data("registry.txt", "r");
	if (!file)
		return 0;
	while (!found && fgets(line, sizeof line, file)) {
		if (split(line, f, 3) < 2 || strcasecmp(f[0], key) != 0)
			continue;
		if (!name) {
			found = 1;
		} else if (strcasecmp(f[1], name) == 0) {
			snprintf(data, size, "%s", f[2] ? f[2] : "");
			found = 1;
		}
	}
	fclose(file);
	return found;
}

static const char *key_name(int hKey)
{
	if (hKey == (int)0x80000002)
		return "HKLM";
	if (hKey >= 1 && hKey <= MAX_ENTRIES && open_keys[hKey - 1][0])
		return open_keys[hKey - 1];
	return NULL;
}

int RegOpenKeyExA(int hKey, const char *lpSubKey, int ulOptions, int samDesired, int *phkResult)
{
	char path[512];
	const char *base = key_name(hKey);
	int i;
	if (!phkResult)
		return ERROR_INVALID_PARAMETER;
	if (!base)
		return ERROR_INVALID_HANDLE;
	snprintf(path, sizeof path, lpSubKey && *lpSubKey ? "%s\\%s" : "%s", base, lpSubKey);
	if (!find_registry(path, NULL, NULL, 0))
		return ERROR_FILE_NOT_FOUND;
	for (i = 0; i < MAX_ENTRIES && open_keys[i][0]; i++)
		;
	if (i == MAX_ENTRIES)
		return ERROR_INVALID_PARAMETER;
	strcpy(open_keys[i], path);
	*phkResult = i + 1;
	return ERROR_SUCCESS;
}

int RegQueryValueExA(int hKey, const char *lpValueName, int *lpReserved, int *lpType, char *lpData, int *lpcbData)
{
	char data[1024];
	const char *key = key_name(hKey);
	int length;
	if (!key)
		return ERROR_INVALID_HANDLE;
	if (!find_registry(key, lpValueName, data, sizeof data))
		return ERROR_FILE_NOT_FOUND;
	length = (int)strlen(data) + 1;
	*lpType = REG_SZ;
	if (*lpcbData < length) {
		*lpcbData = length;
		return ERROR_MORE_DATA;
	}
	memcpy(lpData, data, length);
	*lpcbData = length;
	return ERROR_SUCCESS;
}

int RegCloseKey(int hKey)
{
	if (hKey < 1 || hKey > MAX_ENTRIES || !open_keys[hKey - 1][0])
		return ERROR_INVALID_HANDLE;
	open_keys[hKey - 1][0] = 0;
	return ERROR_SUCCESS;
}

int FindWindowA(const char *lpClassName, const char *lpWindowName)
{
	char path[1024];
	if (!lpWindowName || !*lpWindowName)
		return 0;
	data_path(path, sizeof path, lpWindowName);
	return access(path, F_OK) == 0 ? 0x10000 : 0;
}

int RegisterWindowMessageA(const char *lpString)
{
	int i;
	if (!lpString || !*lpString)
		return 0;
	for (i = 0; i < MAX_ENTRIES && messages[i][0]; i++)
		if (strcasecmp(messages[i], lpString) == 0)
			return 0xC000 + i;
	if (i == MAX_ENTRIES)
		return 0;
	snprintf(messages[i], sizeof messages[i], "%s", lpString);
	return 0xC000 + i;
}

int GetFocus(void)
{
	return 0x20000;
}

int PostMessageA(int hWnd, int Msg, int wParam, int lParam)
{
	FILE *file;
	if (Msg != RegisterWindowMessageA("WM_KMSELECTLANG"))
		return 1;
	file = open_data("active", "w");
	if (!file)
		return 0;
	fprintf(file, "%d\n", lParam);
	fclose(file);
	return 1;
}

int GetActiveKeymanID(void)
{
	int id = -1;
	FILE *file = open_data("active", "r");
	if (file) {
		if (fscanf(file, "%d", &id) != 1)
			id = -1;
		fclose(file);
	}
	return id;
}

/* With a null buffer only the count is given; else up to *pCount records are filled. A loaded
 * keyboard's pKeyboard is its line number, which GetSystemStore takes back. */
int Keyman_BuildKeyboardList(KEYBOARDINFO *pKbdInfo, int *pCount)
{
	char line[1024], *f[3];
	int n = 0;
	FILE *file = open_data("keyboards.txt", "r");
	if (!file || !pCount) {
		if (file)
			fclose(file);
		return 0;
	}
	while (fgets(line, sizeof line, file)) {
		if (split(line, f, 3) < 2)
			continue;
		if (pKbdInfo) {
			if (n >= *pCount)
				break;
			memset(&pKbdInfo[n], 0, sizeof pKbdInfo[n]);
			pKbdInfo[n].KeymanID = atoi(f[0]);
			pKbdInfo[n].KeyboardID = n;
			strncpy(pKbdInfo[n].KbdName, f[1], sizeof pKbdInfo[n].KbdName - 1);
			pKbdInfo[n].pKeyboard = f[2] && atoi(f[2]) ? n + 1 : 0;
		}
		n++;
	}
	fclose(file);
	*pCount = n;
	return 1;
}

#define TSS_NAME 7

/* The name store of the loaded keyboard pKeybd, as a UTF-16 string in a buffer of the stand-in's
 * own, as the engine keeps its stores: the caller reads it and must not free it. */
uint16_t *GetSystemStore(int pKeybd, int Index)
{
	static uint16_t store[1024];
	char line[1024], *f[3];
	int n = 0;
	uint16_t *result = NULL;
	FILE *file;
	if (Index != TSS_NAME || pKeybd < 1 || !(file = open_data("keyboards.txt", "r")))
		return NULL;
	while (!result && fgets(line, sizeof line, file)) {
		if (split(line, f, 3) < 2 || ++n != pKeybd)
			continue;
		if (f[2] && atoi(f[2])) {
			size_t i, length = strlen(f[1]);
			result = store;
			for (i = 0; i <= length; i++)
				result[i] = (unsigned char)f[1][i];
		}
		break;
	}
	fclose(file);
	return result;
}
