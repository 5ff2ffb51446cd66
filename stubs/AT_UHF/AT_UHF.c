/* Stand-in for AT_UHF.dll, the handheld's UHF reader driver, a device that can't be had here.
   It keeps the reader's state (powered, open, each parameter) as the driver reports it through CUHFHost,
   and refuses what the comments in CUHFHost.cs rule out with false and a last error.
   Strings cross as UTF-16 (16-bit units, as CUHFHost's strings are marshalled); bool is a 4-byte int.
   The window handle that CUHFHost gives (AT_UHF_HWND) is the MessageWindow stand-in's function pointer:
   a message is posted by calling it with msg, wParam and lParam.
   The tags in the field are read from the text file named by AT_UHF_TAGS each time the reader is opened:
   one tag a line, the reserved, EPC, TID and user banks as four hex strings of whole words ('#' starts a comment).
   What a call changes on a tag (words, locks, a kill) holds for the rest of the run, through later opens that
   find the same line again; the file is not rewritten. */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

typedef uint16_t wch;
typedef int BOOL;
typedef void (*post_fn)(int msg, intptr_t wParam, intptr_t lParam);

#define LIB_VERSION "1.2.0.4"
#define FW_VERSION "1.3.3.3"
#define MAX_POWER 300
#define WM_UHF_GET_MEMORY_DATA 2634
#define WM_UHF_GET_REPLY 2635
#define ACCESS_EPC 0x02
#define MAX_TAGS 256
#define MAX_WORDS 1024
#define SLOTS 1024

enum { OK = 0, NOT_DETECT = -2, ACCESS_ERROR = -3, NOT_OPENED = -4, INVALID_PARAMETER = -5 };
enum { RESERVED, EPC, TID, USER };
enum { OP_INVENTORY, OP_READ, OP_WRITE, OP_LOCK, OP_UNLOCK, OP_PERMALOCK, OP_KILL };

/* lock areas, as ActField less one: kill password, access password, EPC, TID, user */
typedef struct {
	uint16_t w[4][MAX_WORDS];
	int n[4], locked[5], perma[5], killed;
} tag_t;

/* which tags a call reaches: by EPC, by a bit pattern in a bank, or (neither) the first in the field */
typedef struct {
	const char *epc, *pattern;
	int bank;
	unsigned offset;
} sel_t;

typedef struct {
	int op, bank, area[5], field, secured;
	unsigned start, length;
	const char *data;
	long long pwd;
} req_t;

static int powered = 1, opened;
static post_fn hwnd;
static int report_mode;
static tag_t tags[MAX_TAGS];		/* every tag seen in this run, as calls have left it */
static char *tag_line[MAX_TAGS];	/* the line of the file that it came from */
static int ntags, field[MAX_TAGS], nfield;	/* the tags in the field now, in the file's order */
static char last_epc[4 * MAX_WORDS + 1];
static char *slots[SLOTS];
static unsigned next_slot;
static wch last_error[64];

static int q, power, timeout_, cont, hopping, buzzer, session, chstate, chnumber, lbt_time, hopping_on, target;

static void set_defaults(void)
{
	q = 5; power = MAX_POWER; timeout_ = 500; cont = 0; hopping = '0'; buzzer = 1;
	session = '0'; chstate = 0x3FF; chnumber = 0; lbt_time = 0; hopping_on = 1; target = '0';
}

/* runs when the library loads: the reader is powered and holds its defaults */
__attribute__((constructor)) static void load(void) { set_defaults(); }

static void put(wch *dst, const char *s)
{
	if (dst)
		while ((*dst++ = (unsigned char)*s++));
}

static BOOL fail(const char *error)
{
	put(last_error, error);
	return 0;
}

static const char *result_name(int rc)
{
	switch (rc) {
	case OK: return "OK";
	case NOT_DETECT: return "NOT_DETECT";
	case ACCESS_ERROR: return "ACCESS_ERROR";
	case NOT_OPENED: return "NOT_OPENED";
	default: return "INVALID_PARAMETER";
	}
}

/* a UTF-16 argument as ASCII; NULL or empty is none (NULL) */
static const char *arg(const wch *src, char *dst, int max)
{
	int i = 0;
	for (; src && src[i] && i < max - 1; i++)
		dst[i] = (char)src[i];
	dst[i] = 0;
	return i ? dst : NULL;
}
#define ARG(name, w) char name##_buf[4 * MAX_WORDS + 1]; const char *name = arg(w, name##_buf, sizeof name##_buf)

static int hexval(int c)
{
	if (c >= '0' && c <= '9') return c - '0';
	if (c >= 'a' && c <= 'f') return c - 'a' + 10;
	if (c >= 'A' && c <= 'F') return c - 'A' + 10;
	return -1;
}

/* whole words of a hex string; -1 where it is not hex of whole words */
static int hex_words(const char *hex, uint16_t *w, int max)
{
	int n = 0, len = (int)strlen(hex);
	if (len % 4 || len / 4 > max)
		return -1;
	for (; n < len / 4; n++) {
		int a = hexval(hex[4 * n]), b = hexval(hex[4 * n + 1]), c = hexval(hex[4 * n + 2]), d = hexval(hex[4 * n + 3]);
		if ((a | b | c | d) < 0)
			return -1;
		w[n] = (uint16_t)(a << 12 | b << 8 | c << 4 | d);
	}
	return n;
}

static void words_hex(const uint16_t *w, int n, char *out)
{
	for (int i = 0; i < n; i++)
		sprintf(out + 4 * i, "%04X", w[i]);
	out[4 * (n > 0 ? n : 0)] = 0;
}

/* a password of up to 8 hex digits; -1 for none */
static long long password(const char *hex)
{
	return hex ? (long long)strtoul(hex, NULL, 16) : -1;
}

static uint32_t tag_password(const tag_t *t, int word)
{
	return t->n[RESERVED] >= word + 2 ? (uint32_t)t->w[RESERVED][word] << 16 | t->w[RESERVED][word + 1] : 0;
}

/* the EPC: the words after the CRC and the PC, as many as the PC's length field says */
static void tag_epc(const tag_t *t, char *out)
{
	int n = t->n[EPC] >= 2 ? t->w[EPC][1] >> 11 : 0;
	if (n > t->n[EPC] - 2)
		n = t->n[EPC] - 2;
	words_hex(t->w[EPC] + 2, n, out);
}

static void load_tags(void)
{
	static char line[4 * 4 * MAX_WORDS + 64], key[sizeof line];
	const char *path = getenv("AT_UHF_TAGS");
	FILE *f = path ? fopen(path, "r") : NULL;
	nfield = 0;
	while (f && fgets(line, sizeof line, f)) {
		tag_t t;
		char *tok = strtok(line, " \t\r\n");
		int b = 0, i = 0;
		memset(&t, 0, sizeof t);
		key[0] = 0;
		for (; tok && *tok != '#' && b < 4; tok = strtok(NULL, " \t\r\n"), b++) {
			if ((t.n[b] = hex_words(tok, t.w[b], MAX_WORDS)) < 0)
				break;
			strcat(strcat(key, tok), " ");
		}
		if (b < 4)
			continue;
		while (i < ntags && strcmp(tag_line[i], key))
			i++;
		if (i == ntags && ntags < MAX_TAGS) {
			tags[ntags] = t;
			tag_line[ntags++] = strdup(key);
		}
		if (i < ntags)
			field[nfield++] = i;
	}
	if (f)
		fclose(f);
}

static void post(int msg, int wParam, const char *text)
{
	unsigned id = next_slot++ % SLOTS;
	free(slots[id]);
	slots[id] = strdup(text);
	if (hwnd)
		hwnd(msg, wParam, id);
}

void AT_UHF_GET_RESULT_MESSAGE(wch *out, unsigned msg, intptr_t wParam, intptr_t lParam)
{
	put(out, lParam >= 0 && lParam < SLOTS && slots[lParam] ? slots[lParam] : "");
}

void AT_UHF_GET_EPC(wch *out) { put(out, last_epc); }

void AT_UHF_HWND_EX(post_fn handle, int report_mode_set, int report_mode_reset)
{
	hwnd = handle;
	report_mode = (report_mode | report_mode_set) & ~report_mode_reset;
}

static int bank_of(unsigned char code) { return code >= '0' && code <= '3' ? code - '0' : -1; }

static int selected(const tag_t *t, const sel_t *s)
{
	char epc[4 * MAX_WORDS + 1];
	if (t->killed)
		return 0;
	tag_epc(t, epc);
	if (s->epc && strcasecmp(s->epc, epc))
		return 0;
	for (unsigned i = 0; s->pattern && i < 4 * strlen(s->pattern); i++) {
		unsigned bit = s->offset + i;
		if ((int)(bit / 16) >= t->n[s->bank])
			return 0;
		if ((hexval(s->pattern[i / 4]) >> (3 - i % 4) & 1) != (t->w[s->bank][bit / 16] >> (15 - bit % 16) & 1))
			return 0;
	}
	return 1;
}

/* what the reader can refuse before it looks for a tag */
static int check(const sel_t *s, const req_t *r)
{
	uint16_t w[MAX_WORDS];
	if (!opened)
		return NOT_OPENED;
	if ((s->pattern && (s->bank < 0 || strspn(s->pattern, "0123456789abcdefABCDEF") != strlen(s->pattern)))
		|| ((r->op == OP_READ || r->op == OP_WRITE) && r->bank < 0)
		|| (r->op == OP_WRITE && (!r->data || hex_words(r->data, w, MAX_WORDS) <= 0))
		|| (r->op == OP_PERMALOCK && (r->field < 1 || r->field > 5)))
		return INVALID_PARAMETER;
	return OK;
}

/* one access on one tag (an inventory only reaches it); a read leaves its words' hex in out */
static int access_tag(tag_t *t, const req_t *r, char *out)
{
	uint32_t acc = tag_password(t, 2);
	int secured = r->pwd < 0 ? acc == 0 : r->pwd == acc;
	uint16_t w[MAX_WORDS];
	int n, i;
	if (r->op == OP_KILL) {
		if (r->pwd <= 0 || r->pwd != tag_password(t, 0))
			return ACCESS_ERROR;
		t->killed = 1;
		return OK;
	}
	if (r->pwd >= 0 && !secured)
		return ACCESS_ERROR;
	switch (r->op) {
	case OP_READ:
		n = r->length ? (int)r->length : t->n[r->bank] - (int)r->start;
		if (n <= 0 || r->start + n > (unsigned)t->n[r->bank])
			return INVALID_PARAMETER;
		words_hex(t->w[r->bank] + r->start, n, out);
		return OK;
	case OP_WRITE:
		n = hex_words(r->data, w, MAX_WORDS);
		if (r->start + n > (unsigned)t->n[r->bank])
			return INVALID_PARAMETER;
		for (i = 0; i < n; i++) {
			int area = r->bank == RESERVED ? (r->start + i >= 2) : r->bank + 1;
			if (t->locked[area] && (t->perma[area] || !secured))
				return ACCESS_ERROR;
		}
		memcpy(t->w[r->bank] + r->start, w, n * sizeof *w);
		return OK;
	case OP_LOCK:
	case OP_UNLOCK:
		if (!secured)
			return ACCESS_ERROR;
		for (i = 0; i < 5; i++)
			if (r->area[i] && t->perma[i])
				return ACCESS_ERROR;
		for (i = 0; i < 5; i++)
			if (r->area[i])
				t->locked[i] = r->op == OP_LOCK;
		return OK;
	case OP_PERMALOCK:
		i = r->field - 1;
		if (!secured || t->perma[i])
			return ACCESS_ERROR;
		t->locked[i] = r->secured;
		t->perma[i] = 1;
		return OK;
	}
	return OK;
}

/* the asynchronous calls: each tag reached (the first, or every one where multi) answers with messages */
static BOOL run(const sel_t *s, int multi, const req_t *r)
{
	static char out[4 * MAX_WORDS + 1];
	int rc = check(s, r), found = 0;
	if (rc != OK) {
		post(WM_UHF_GET_REPLY, 0, result_name(rc));
		return fail(result_name(rc));
	}
	for (int i = 0; i < nfield && (multi || !found); i++) {
		tag_t *t = &tags[field[i]];
		if (!selected(t, s))
			continue;
		found++;
		tag_epc(t, last_epc);
		if (r->op != OP_INVENTORY && report_mode & ACCESS_EPC)
			post(WM_UHF_GET_MEMORY_DATA, 4, last_epc);
		rc = access_tag(t, r, out);
		if (r->op == OP_INVENTORY)
			post(WM_UHF_GET_REPLY, 0, last_epc);
		else if (r->op == OP_READ && rc == OK)
			post(WM_UHF_GET_MEMORY_DATA, 0, out);
		else
			post(WM_UHF_GET_REPLY, 0, result_name(rc));
	}
	if (!found)
		post(WM_UHF_GET_REPLY, 0, result_name(NOT_DETECT));
	return 1;
}

/* the _Done calls: the first tag reached, at once; the EPC or the words read into result */
static int run_done(const sel_t *s, const req_t *r, wch *result)
{
	static char out[4 * MAX_WORDS + 1];
	int rc = check(s, r);
	for (int i = 0; rc == OK && i < nfield; i++) {
		tag_t *t = &tags[field[i]];
		if (!selected(t, s))
			continue;
		tag_epc(t, last_epc);
		rc = access_tag(t, r, out);
		if (rc == OK && result)
			put(result, r->op == OP_READ ? out : last_epc);
		if (rc != OK)
			fail(result_name(rc));
		return rc;
	}
	if (rc == OK)
		rc = NOT_DETECT;
	fail(result_name(rc));
	return rc;
}

void AT_UHF_PowerON(void) { powered = 1; }
void AT_UHF_PowerOFF(void) { powered = opened = 0; }
BOOL AT_UHF_PowerOnInit(void) { powered = 1; set_defaults(); return 1; }
void AT_UHF_HWND(post_fn handle) { hwnd = handle; }
BOOL AT_UHF_IsOpen(void) { return opened; }
void AT_UHF_Close(void) { opened = 0; }
void AT_UHF_Stop(void) { }
void AT_UHF_GetLibVersion(wch *out) { put(out, LIB_VERSION); }
void AT_UHF_GetFirmwareVersion(wch *out) { put(out, opened ? FW_VERSION : ""); }
wch *AT_UHF_GET_LAST_ERROR(void) { return last_error; }

BOOL AT_UHF_Open(void)
{
	if (!powered)
		return fail("POWER_OFF");
	opened = 1;
	load_tags();
	return 1;
}

void AT_UHF_GET_ControlValue(unsigned char code, wch *out)
{
	char s[256] = "";
	if (opened && code == 'a')
		snprintf(s, sizeof s, "v%sp%dq%dt%dc%df%cb%ds%cr%dn%dg%do%d", FW_VERSION, power, q, timeout_, cont,
			hopping, buzzer, session, chstate, chnumber, lbt_time, hopping_on);
	put(out, s);
}

#define SETTER(name, type, var, valid) \
	BOOL name(type v) \
	{ \
		if (!opened) return fail("NOT_OPENED"); \
		if (!(valid)) return fail("INVALID_PARAMETER"); \
		var = v; \
		return 1; \
	}

SETTER(AT_UHF_SET_QValue, unsigned, q, v <= 8)
SETTER(AT_UHF_SET_TimeOut, unsigned, timeout_, 1)
SETTER(AT_UHF_SET_PowerControl, unsigned, power, 1)
SETTER(AT_UHF_SET_BuzzerOnOff, BOOL, buzzer, 1)
SETTER(AT_UHF_SET_ContinueModeONOff, BOOL, cont, 1)
SETTER(AT_UHF_SET_Session, unsigned char, session, v >= '0' && v <= '3')
SETTER(AT_UHF_SET_LBT_CHState, unsigned, chstate, 1)
SETTER(AT_UHF_SET_LBT_Time, unsigned, lbt_time, 1)
SETTER(AT_UHF_SET_HoppingONOFF, BOOL, hopping_on, 1)
SETTER(AT_UHF_SET_CHNumber, unsigned, chnumber, v <= 49)
SETTER(AT_UHF_SET_InventoryTarget, unsigned char, target, 1)
SETTER(ATRMUHF_SET_Hopping, int, hopping, v >= '0' && v <= '8')

BOOL AT_UHF_SET_Default(void)
{
	if (!opened)
		return fail("NOT_OPENED");
	set_defaults();
	return 1;
}

BOOL AT_UHF_GET_InventoryTarget(unsigned char *mode)
{
	if (!opened)
		return fail("NOT_OPENED");
	*mode = (unsigned char)target;
	return 1;
}

BOOL AT_UHF_GET_XcvrMaxPwr(uint32_t *pwr)
{
	if (!opened)
		return fail("NOT_OPENED");
	*pwr = MAX_POWER;
	return 1;
}

static sel_t by_epc(const char *epc)
{
	sel_t s = { epc, NULL, 0, 0 };
	return s;
}

static sel_t by_pattern(unsigned char bank, unsigned offset, const char *pattern)
{
	sel_t s = { NULL, pattern, bank_of(bank), offset };
	return s;
}

static req_t rw(int op, unsigned char bank, unsigned start, unsigned length, const char *data, const char *pwd)
{
	req_t r = { op, bank_of(bank) };
	r.start = start;
	r.length = length;
	r.data = data;
	r.pwd = password(pwd);
	return r;
}

static req_t lock(int op, BOOL k, BOOL a, BOOL e, BOOL t, BOOL u, const char *pwd)
{
	req_t r = { op, 0, { k, a, e, t, u } };
	r.pwd = password(pwd);
	return r;
}

static req_t permalock(unsigned char field, BOOL secured, const char *pwd)
{
	req_t r = { OP_PERMALOCK };
	r.field = field;
	r.secured = secured != 0;
	r.pwd = password(pwd);
	return r;
}

static req_t kill_req(const char *pwd)
{
	req_t r = { OP_KILL };
	r.pwd = password(pwd);
	return r;
}

static const req_t inventory = { OP_INVENTORY, .pwd = -1 };

#define MULTI(code) ((code) == 'f' || (code) == 'y')

void AT_UHF_ReadUID_TagSelect(unsigned char code, const wch *epc)
{
	ARG(e, epc);
	sel_t s = by_epc(e);
	run(&s, MULTI(code), &inventory);
}

void AT_UHF_ReadUID(unsigned char code) { AT_UHF_ReadUID_TagSelect(code, NULL); }
void AT_UHF_ReadEPC_Continuous(void) { AT_UHF_ReadUID_TagSelect('f', NULL); }

int AT_UHF_InventoryOnce_TagSelect_Done(wch *result, const wch *epc)
{
	ARG(e, epc);
	sel_t s = by_epc(e);
	return run_done(&s, &inventory, result);
}

int AT_UHF_InventoryOnce_BankSelect_Done(wch *result, unsigned char bank_s, unsigned offset, const wch *pattern)
{
	ARG(pat, pattern);
	sel_t s = by_pattern(bank_s, offset, pat);
	return run_done(&s, &inventory, result);
}

void AT_UHF_BankSelectRead_TagSelect(unsigned char bank, unsigned start, unsigned length, const wch *epc, const wch *pwd)
{
	ARG(e, epc);
	ARG(p, pwd);
	sel_t s = by_epc(e);
	req_t r = rw(OP_READ, bank, start, length, NULL, p);
	run(&s, 0, &r);
}

void AT_UHF_BankSelectRead(unsigned char bank, unsigned start, unsigned length, const wch *pwd)
{
	AT_UHF_BankSelectRead_TagSelect(bank, start, length, NULL, pwd);
}

BOOL AT_UHF_BankSelectRead_BankSelect(unsigned char bank, unsigned start, unsigned length, BOOL multi,
	unsigned char bank_s, unsigned offset, const wch *pattern, const wch *pwd)
{
	ARG(pat, pattern);
	ARG(p, pwd);
	sel_t s = by_pattern(bank_s, offset, pat);
	req_t r = rw(OP_READ, bank, start, length, NULL, p);
	return run(&s, multi, &r);
}

int AT_UHF_BankSelectRead_TagSelect_Done(wch *result, unsigned char bank, unsigned start, unsigned length,
	const wch *epc, const wch *pwd)
{
	ARG(e, epc);
	ARG(p, pwd);
	sel_t s = by_epc(e);
	req_t r = rw(OP_READ, bank, start, length, NULL, p);
	return run_done(&s, &r, result);
}

int AT_UHF_BankSelectRead_BankSelect_Done(wch *result, unsigned char bank, unsigned start, unsigned length,
	unsigned char bank_s, unsigned offset, const wch *pattern, const wch *pwd)
{
	ARG(pat, pattern);
	ARG(p, pwd);
	sel_t s = by_pattern(bank_s, offset, pat);
	req_t r = rw(OP_READ, bank, start, length, NULL, p);
	return run_done(&s, &r, result);
}

BOOL AT_UHF_BankSelectWrite_TagSelect(unsigned char bank, unsigned start, const wch *data, const wch *epc, const wch *pwd)
{
	ARG(d, data);
	ARG(e, epc);
	ARG(p, pwd);
	sel_t s = by_epc(e);
	req_t r = rw(OP_WRITE, bank, start, 0, d, p);
	return run(&s, 0, &r);
}

BOOL AT_UHF_BankSelectWrite(unsigned char bank, unsigned start, const wch *data, const wch *pwd)
{
	return AT_UHF_BankSelectWrite_TagSelect(bank, start, data, NULL, pwd);
}

BOOL AT_UHF_BankSelectWrite_BankSelect(unsigned char bank, unsigned start, const wch *data, BOOL multi,
	unsigned char bank_s, unsigned offset, const wch *pattern, const wch *pwd)
{
	ARG(d, data);
	ARG(pat, pattern);
	ARG(p, pwd);
	sel_t s = by_pattern(bank_s, offset, pat);
	req_t r = rw(OP_WRITE, bank, start, 0, d, p);
	return run(&s, multi, &r);
}

int AT_UHF_BankSelectWrite_TagSelect_Done(unsigned char bank, unsigned start, const wch *data, const wch *epc, const wch *pwd)
{
	ARG(d, data);
	ARG(e, epc);
	ARG(p, pwd);
	sel_t s = by_epc(e);
	req_t r = rw(OP_WRITE, bank, start, 0, d, p);
	return run_done(&s, &r, NULL);
}

int AT_UHF_BankSelectWrite_BankSelect_Done(unsigned char bank, unsigned start, const wch *data,
	unsigned char bank_s, unsigned offset, const wch *pattern, const wch *pwd)
{
	ARG(d, data);
	ARG(pat, pattern);
	ARG(p, pwd);
	sel_t s = by_pattern(bank_s, offset, pat);
	req_t r = rw(OP_WRITE, bank, start, 0, d, p);
	return run_done(&s, &r, NULL);
}

/* Lock and UnLock, each in its five forms */
#define LOCK_CALLS(name, op) \
	BOOL AT_UHF_##name##_TagSelect(BOOL k, BOOL a, BOOL e, BOOL t, BOOL u, const wch *pwd, const wch *epc) \
	{ \
		ARG(p, pwd); \
		ARG(ep, epc); \
		sel_t s = by_epc(ep); \
		req_t r = lock(op, k, a, e, t, u, p); \
		return run(&s, 0, &r); \
	} \
	BOOL AT_UHF_##name(BOOL k, BOOL a, BOOL e, BOOL t, BOOL u, const wch *pwd) \
	{ \
		return AT_UHF_##name##_TagSelect(k, a, e, t, u, pwd, NULL); \
	} \
	BOOL AT_UHF_##name##_BankSelect(BOOL k, BOOL a, BOOL e, BOOL t, BOOL u, BOOL multi, const wch *pwd, \
		unsigned char bank_s, unsigned offset, const wch *pattern) \
	{ \
		ARG(p, pwd); \
		ARG(pat, pattern); \
		sel_t s = by_pattern(bank_s, offset, pat); \
		req_t r = lock(op, k, a, e, t, u, p); \
		return run(&s, multi, &r); \
	} \
	int AT_UHF_##name##_TagSelect_Done(BOOL k, BOOL a, BOOL e, BOOL t, BOOL u, const wch *pwd, const wch *epc) \
	{ \
		ARG(p, pwd); \
		ARG(ep, epc); \
		sel_t s = by_epc(ep); \
		req_t r = lock(op, k, a, e, t, u, p); \
		return run_done(&s, &r, NULL); \
	} \
	int AT_UHF_##name##_BankSelect_Done(BOOL k, BOOL a, BOOL e, BOOL t, BOOL u, const wch *pwd, \
		unsigned char bank_s, unsigned offset, const wch *pattern) \
	{ \
		ARG(p, pwd); \
		ARG(pat, pattern); \
		sel_t s = by_pattern(bank_s, offset, pat); \
		req_t r = lock(op, k, a, e, t, u, p); \
		return run_done(&s, &r, NULL); \
	}

LOCK_CALLS(Lock, OP_LOCK)
LOCK_CALLS(UnLock, OP_UNLOCK)

BOOL AT_UHF_Permalock_TagSelect(unsigned char field, BOOL secured, const wch *pwd, const wch *epc)
{
	ARG(p, pwd);
	ARG(e, epc);
	sel_t s = by_epc(e);
	req_t r = permalock(field, secured, p);
	return run(&s, 0, &r);
}

BOOL AT_UHF_Permalock(unsigned char field, BOOL secured, const wch *pwd)
{
	return AT_UHF_Permalock_TagSelect(field, secured, pwd, NULL);
}

BOOL AT_UHF_Permalock_BankSelect(unsigned char field, BOOL secured, BOOL multi, const wch *pwd,
	unsigned char bank_s, unsigned offset, const wch *pattern)
{
	ARG(p, pwd);
	ARG(pat, pattern);
	sel_t s = by_pattern(bank_s, offset, pat);
	req_t r = permalock(field, secured, p);
	return run(&s, multi, &r);
}

int AT_UHF_Permalock_TagSelect_Done(unsigned char field, BOOL secured, const wch *pwd, const wch *epc)
{
	ARG(p, pwd);
	ARG(e, epc);
	sel_t s = by_epc(e);
	req_t r = permalock(field, secured, p);
	return run_done(&s, &r, NULL);
}

int AT_UHF_Permalock_BankSelect_Done(unsigned char field, BOOL secured, const wch *pwd,
	unsigned char bank_s, unsigned offset, const wch *pattern)
{
	ARG(p, pwd);
	ARG(pat, pattern);
	sel_t s = by_pattern(bank_s, offset, pat);
	req_t r = permalock(field, secured, p);
	return run_done(&s, &r, NULL);
}

/* a kill needs the tag's kill password alone: an access password passed beside it is not used */
BOOL AT_UHF_TagKill_TagSelect(const wch *kill_pwd, const wch *epc)
{
	ARG(p, kill_pwd);
	ARG(e, epc);
	sel_t s = by_epc(e);
	req_t r = kill_req(p);
	return run(&s, 0, &r);
}

BOOL AT_UHF_TagKill(const wch *kill_pwd) { return AT_UHF_TagKill_TagSelect(kill_pwd, NULL); }

BOOL AT_UHF_TagKill_BankSelect(const wch *kill_pwd, BOOL multi, unsigned char bank_s, unsigned offset,
	const wch *pattern, const wch *access_pwd)
{
	ARG(p, kill_pwd);
	ARG(pat, pattern);
	sel_t s = by_pattern(bank_s, offset, pat);
	req_t r = kill_req(p);
	return run(&s, multi, &r);
}

int AT_UHF_TagKill_TagSelect_Done(const wch *kill_pwd, const wch *epc)
{
	ARG(p, kill_pwd);
	ARG(e, epc);
	sel_t s = by_epc(e);
	req_t r = kill_req(p);
	return run_done(&s, &r, NULL);
}

int AT_UHF_TagKill_BankSelect_Done(const wch *kill_pwd, unsigned char bank_s, unsigned offset,
	const wch *pattern, const wch *access_pwd)
{
	ARG(p, kill_pwd);
	ARG(pat, pattern);
	sel_t s = by_pattern(bank_s, offset, pat);
	req_t r = kill_req(p);
	return run_done(&s, &r, NULL);
}
