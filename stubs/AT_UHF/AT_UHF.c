/* Stand-in for AT_UHF.dll, the handheld's UHF reader driver, a device that can't be had here.
   It keeps the reader's state (powered, open, each parameter) as the driver reports it through CUHFHost,
   and refuses what the comments in CUHFHost.cs rule out with false and a last error.
   Strings cross as UTF-16 (16-bit units, as CUHFHost's strings are marshalled); bool is a 4-byte int.
   The window handle that CUHFHost gives (AT_UHF_HWND) is the MessageWindow stand-in's function pointer:
   a message is posted by calling it with msg, wParam and lParam. */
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

static int powered = 1, opened;
static post_fn hwnd;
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
