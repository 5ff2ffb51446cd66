using System;
using System.Collections;
using System.Runtime.InteropServices;

[module: DefaultCharSet(CharSet.Unicode)]

namespace BELROVIO
{
	/// <summary>
	/// CUHFHost에 대한 요약 설명입니다.
	/// </summary>

	public class CUHFHost
	{
		/// <summary>
		/// WndProc switches on these message ids; results only reach a handler when the native
		/// library posts these exact values to the registered window.
		/// </summary>
		internal const int WM_USER = 1024;
		internal const int WM_UHF_GET_MEMORY_DATA = 2634;
		internal const int WM_UHF_GET_REPLY = 2635;

		/// <summary>
		/// AccEPC tracks only the ACCESS_EPC report mode. BankSelect is set by every *_BankSelect
		/// request and cleared by Stop or ReadReply. ReadMemoryData fetches the EPC only while both
		/// are true.
		/// </summary>
		internal bool AccEPC;
		internal bool BankSelect;

		/// <summary>
		/// Created in each constructor, so its Hwnd exists before Open or SET_ReportMode hands it
		/// to the native library.
		/// </summary>
		internal UHFMsgWnd uhfmsgwnd;		// 리더 메시지 수신
		/// <summary>
		/// Null after the parameterless constructor until ActivatedForm is set. Every message
		/// handler does nothing while it is null.
		/// </summary>
		internal IUHFHost actForm;          // 리더 메시지를 처리할 폼

		#region Windows API 호출 이벤트
 
		#region P/Invoke PlaySound
		private enum PlaySoundFlags : int
		{
			SND_SYNC = 0x0000,    // play synchronously (default)
			SND_ASYNC = 0x0001,    // play asynchronously
			SND_NODEFAULT = 0x0002,    // silence (!default) if sound not found
			SND_MEMORY = 0x0004,    // pszSound points to a memory file
			SND_LOOP = 0x0008,    // loop the sound until next sndPlaySound
			SND_NOSTOP = 0x0010,    // don't stop any currently playing sound
			SND_NOWAIT = 0x00002000, // don't wait if the driver is busy
			SND_ALIAS = 0x00010000, // name is a registry alias
			SND_ALIAS_ID = 0x00110000, // alias is a predefined id
			SND_FILENAME = 0x00020000, // name is file name
			SND_RESOURCE = 0x00040004  // name is resource name or atom
		}
		/// <summary>
		/// The int result is ignored by every caller in this class.
		/// </summary>
		[DllImport("coredll.dll", EntryPoint = "PlaySound")]
		private static extern int PlaySound(string szSound, //string wave file path
			IntPtr hModule, //Handle to resource operation..:
			int flags
			);

		#endregion

		#endregion

		[DllImport("AT_UHF.dll", EntryPoint = "AT_UHF_PowerON", SetLastError = true)]
		internal extern static void _AT_UHF_PowerON(); //DLL Ver 1.2.0.4의 C# 대응 New API 리더 파워를 켬 DLL 로딩시 리더가 켜지지 않았다면 1번만 호출해야 함 

		[DllImport("AT_UHF.dll", EntryPoint = "AT_UHF_PowerOFF", SetLastError = true)]
		internal extern static void _AT_UHF_PowerOFF();  //DLL Ver 1.2.0.4의 C# 대응 New API API 설명: 리더 파워를 끔 

		[DllImport("AT_UHF.dll", EntryPoint = "AT_UHF_Open", SetLastError = true)]
		internal extern static bool _AT_UHF_Open();// API 설명: 리더 연결 요청을 함 입력: 없음 출력: 성공 여부 반환값: 성공(true) / 실패(false) 

		[DllImport("AT_UHF.dll", EntryPoint = "AT_UHF_HWND", SetLastError = true)]
		internal extern static void _AT_UHF_HWND(IntPtr handle);

		[DllImport("AT_UHF.dll", EntryPoint = "AT_UHF_IsOpen", SetLastError = true)]
		internal extern static bool _AT_UHF_IsOpen();// API 설명: 리더 연결 상태를 요청 입력: 없음 출력: 없음 반환값: 연결됨(true) / 연결되지 않음(false) 

		[DllImport("AT_UHF.dll", EntryPoint = "AT_UHF_Close", SetLastError = true)]
		internal extern static void _AT_UHF_Close();// API 설명: 리더 연결 종료를 요청 입력: 없음 출력: 없음 

		[DllImport("AT_UHF.dll", EntryPoint = "AT_UHF_Stop", SetLastError = true)]
		internal extern static void _AT_UHF_Stop();// API 설명: 리더 동작 중지를 요청 입력: 없음 출력: 없음 

		[DllImport("AT_UHF.dll", EntryPoint = "AT_UHF_ReadUID", SetLastError = true)]
		internal extern static void _AT_UHF_ReadUID(byte bCode);// API 설명: 태그에서 UID를 읽어옴 입력: bCode - 읽는 방식 0: 한번만 읽기, 1: 동작 중지까지 연속해서 읽기 출력: 없음 

		[DllImport("AT_UHF.dll", EntryPoint = "AT_UHF_GET_RESULT", SetLastError = true)]
		internal extern static void _AT_UHF_GET_RESULT(string szResult); // API 설명: 리더 응답 메시지 하나를 가져옴 입력: szResult - 응답 메시지 출력 버퍼(사용자 할당) 출력: szResult - 응답 메시지 
		// szResult의 길이는 4096이상인 것을 권장한다. 
		// 개행문자(newline: '\r', '\n'(0x0D, 0x0A))는 데이터의 마지막에 한개씩만 출력된다.

		[DllImport("AT_UHF.dll", EntryPoint = "AT_UHF_BankSelectRead", SetLastError = true)]
		internal extern static void _AT_UHF_BankSelectRead(byte MemBank, uint start, uint length, string AccessPWD); // API 설명: 특정 메모리영역(EPC/Reserved/User...)을 읽을 수 있도록 설정(Adapt in FW. 1.3.3.3 이상버전) 입력: MemBank: 메모리영역 (0:Reserved, 1: EPC, 2: TID, 3: User) start: 읽기 시작 WORD length: 읽을 WORD개수 AccessPWD: Access Password(필요없을 경우 NULL) 출력: 응답그룹2 데이터(RESULT_DATA) 참고: m_strAccessPWD에 설정된 AccessPassword 4byte는 기본적으로 제외하고 넘겨진다. (MemBank=0, start=2로 설정되기 때문)

		[DllImport("AT_UHF.dll", EntryPoint = "AT_UHF_BankSelectWrite", SetLastError = true)]
		internal extern static bool _AT_UHF_BankSelectWrite(byte MemBank, uint start, string strWriteData, string AccessPWD);//API 설명: 특정 메모리영역(EPC/Reserved/User...)을 쓸 수 있도록 설정(Adapt in FW. 1.3.3.3 이상버전) 입력: MemBank: 메모리영역 (0:Reserved, 1: EPC, 2: TID, 3: User) start: 쓰기 시작 WORD strWriteData: 쓸 데이터 AccessPWD: Access Password(필요없을 경우 NULL) 출력: 응답그룹1 메모리영역(MemBank) 또는 시작 WORD(start)가 올바르지 않다면 명령의 수행 없이 false 응답. 레퍼런스 문서에서는 Adapt in FW. 1.3.3.3 이상버전 참고: m_strAccessPWD에 설정된 AccessPassword 4byte는 기본적으로 제외하고 넘겨진다. (MemBank=0, start=2로 설정되기 때문)

		[DllImport("AT_UHF.dll", EntryPoint = "AT_UHF_ReadEPC_Continuous", SetLastError = true)]
		internal extern static void _AT_UHF_ReadEPC_Continuous(); //연속 읽기 요청

		[DllImport("AT_UHF.dll", EntryPoint = "AT_UHF_GET_ControlValue", SetLastError = true)]
		internal extern static void _AT_UHF_GET_ControlValue(byte ControlCode, string szCtrlValue); //리더의 동작 파라미터를 요청 API 설명 입력: ControlCode - 동작 파라미터 요청용 코드 'a' szCtrlValue - 응답 메시지 출력 버퍼(사용자 할당) 출력: szCtrlValue - 응답 메시지 여기서 파라미터 응답 메시지의 마지막은 1byte fixed checksum이 붙는다. 예를 들어 펌웨어 v1.1.1.0의 기본값은 다음과 같다. sv1.1.1.0p300q5t500c0f0b1r1111n0

		[DllImport("AT_UHF.dll", EntryPoint = "AT_UHF_SET_QValue", SetLastError = true)]
		internal extern static bool _AT_UHF_SET_QValue(uint QValue); //동작 파라미터 요청용 코드 'q' 입력: QValue - 슬롯 카운터 Q값(0~8) 출력: 성공 여부 반환값: 성공(true)/실패(false) API 설명 슬롯 카운터 Q값을 설정함.

		[DllImport("AT_UHF.dll", EntryPoint = "AT_UHF_SET_TimeOut", SetLastError = true)]
		internal extern static bool _AT_UHF_SET_TimeOut(uint Timeout);//동작 파라미터 요청용 코드 't' API 설명: 자동 중지 시간(ms)을 설정. 입력: Timeout - 자동 중지 시간값(10 msec 단위) 출력: 성공 여부 반환값: 성공(true)/실패(false) 자동 중지 시간값을 10ms 배수로 지정해야 합니다. (0x01이 10ms, 0x64가 1000ms, 0xFF가 2550ms)

		[DllImport("AT_UHF.dll", EntryPoint = "AT_UHF_SET_PowerControl", SetLastError = true)]
		internal extern static bool _AT_UHF_SET_PowerControl(uint PowerValue);//동작 파라미터 요청용 코드 'p' API 설명: 리더의 출력 파워를 설정. 입력: PowerValue - 리더의 출력 파워 출력: 성공 여부 반환값: 성공(true)/실패(false)

		[DllImport("AT_UHF.dll", EntryPoint = "AT_UHF_SET_BuzzerOnOff", SetLastError = true)]
		internal extern static bool _AT_UHF_SET_BuzzerOnOff(bool bCode); //동작 파라미터 요청용 코드 'b' API 설명: 응답 메시지 전송 후 버저동작여부 설정. 입력: bCode - 버저 동작 정지 설정, 0: 정지, 1: 동작 출력: 성공 여부 반환값: 성공(true)/실패(false) 

		[DllImport("AT_UHF.dll", EntryPoint = "AT_UHF_SET_ContinueModeONOff", SetLastError = true)]
		internal extern static bool _AT_UHF_SET_ContinueModeONOff(bool bCode);//동작 파라미터 요청용 코드 'c' API 설명: 연속 읽기 방식 설정. 입력: bCode - 연속 읽기 성능 설정 0: Low, Pulsed 모드, 1: High, Continuous 모드 출력: 성공 여부 반환값: 성공(true)/실패(false)

		[DllImport("AT_UHF.dll", EntryPoint = "AT_UHF_SET_Session", SetLastError = true)]
		internal extern static bool _AT_UHF_SET_Session(byte SessionValue);//동작 파라미터 요청용 코드 's' API 설명: 연속 읽기 시 재청구 시간 설정. 입력: SessionValue - 연속 읽기 시 태그의 재청구 시간 설정 0 (no delay: 재청구 안함), 1(1s), 2(2s), 3(4s) 출력: 성공 여부 반환값: 성공(true)/실패(false) 설정값이 '0'일 경우 따로 설정한 슬롯(Slot) 개수까지 동작하고 '없음'으로 응답된다. 연속 읽기 모드에서 사용된다.

		[DllImport("AT_UHF.dll", EntryPoint = "AT_UHF_SET_LBT_CHState", SetLastError = true)]
		internal extern static bool _AT_UHF_SET_LBT_CHState(uint SessionValue); //동작 파라미터 요청용 코드 'r' API 설명: 이용하려는 채널들의 상태를 설정. 입력: SessionValue - 이용하려는 채널들의 상태 설정 Bit0(CH_1), Bit1(CH_2), Bit2(CH_3), ... 출력: 성공 여부 반환값: 성공(true)/실패(false) FCC Law: 리더가 채널 진입 시 이용 중인 경우 채널에서 사용하지 않는 기능은(현재 Random 기능) 채널을 사용하는 경우 채널을 끊을 수 있다. 국내 MPT Law: FCC와 다름. Hopping Type이 LBT 사용시 이용중인 채널이 사용하지 않는 기능을 끊지 않음.

		[DllImport("AT_UHF.dll", EntryPoint = "AT_UHF_SET_LBT_Time", SetLastError = true)]
		internal extern static bool _AT_UHF_SET_LBT_Time(uint LBT_Time);//동작 파라미터 요청용 코드 'g' API 설명: 이용하려는 채널 사용 대기 시간 설정. 입력: LBT_Time - 이용하려는 채널 사용 대기 시간(sec) 출력: 성공 여부 반환값: 성공(true)/실패(false)

		[DllImport("AT_UHF.dll", EntryPoint = "AT_UHF_SET_Default", SetLastError = true)]
		internal extern static bool _AT_UHF_SET_Default();//동작 파라미터 요청용 코드 '0' API 설명: 기본값으로 설정함 출력: 성공 여부 반환값: 성공(true)/실패(false)

		[DllImport("AT_UHF.dll", EntryPoint = "AT_UHF_SET_HoppingONOFF", SetLastError = true)]
		internal extern static bool _AT_UHF_SET_HoppingONOFF(bool bCode);//동작 파라미터 요청용 코드 'o' API 설명: 리더가 다른 채널로 Hopping 조작을 자동으로 할 수 있음. 입력: bCode: true: Hopping ON, false: Hopping OFF 출력: 성공 여부 반환값: 성공(true)/실패(false)

		[DllImport("AT_UHF.dll", EntryPoint = "AT_UHF_SET_CHNumber", SetLastError = true)]
		internal extern static bool _AT_UHF_SET_CHNumber(uint CHNumber); //동작 파라미터 요청용 코드 'n' API 설명: 리더에서 이용할 채널 지정. 입력: CHNumber: 하나의 지정된 채널 번호(0 ~ 49) 출력: 성공 여부 반환값: 성공(true)/실패(false)

		[DllImport("AT_UHF.dll", EntryPoint = "ATRMUHF_SET_Hopping", SetLastError = true)]
		internal extern static bool _AT_UHF_SET_Hopping(HOPPING_CODE HoppingCode);//동작 파라미터 요청용 코드 'f' API 설명: 리더의 주파수 Hopping 타입 설정. 입력: HoppingCode - Hopping 타입 사전 정의된 Enum 타입 사용 출력: 성공 여부 반환값: 성공(true)/실패(false)

		// 태그 액세스 명령 DLL 로딩
		[DllImport("AT_UHF.dll", EntryPoint = "AT_UHF_Lock", SetLastError = true)]
		internal extern static bool _AT_UHF_Lock(bool kill_pwd, bool access_pwd,
			bool epc, bool tid, bool user, string AccessPassword);

		[DllImport("AT_UHF.dll", EntryPoint = "AT_UHF_Lock_TagSelect", SetLastError = true)]
		internal extern static bool _AT_UHF_Lock_TagSelect(bool kill_pwd, bool access_pwd,
			bool epc, bool tid, bool user, string AccessPassword, string EPC);

		[DllImport("AT_UHF.dll", EntryPoint = "AT_UHF_UnLock", SetLastError = true)]
		internal extern static bool _AT_UHF_UnLock(bool kill_pwd, bool access_pwd,
			bool epc, bool tid, bool user, string AccessPassword);

		[DllImport("AT_UHF.dll", EntryPoint = "AT_UHF_UnLock_TagSelect", SetLastError = true)]
		internal extern static bool _AT_UHF_UnLock_TagSelect(bool kill_pwd, bool access_pwd,
			bool epc, bool tid, bool user, string AccessPassword, string EPC);


		[DllImport("AT_UHF.dll", EntryPoint = "AT_UHF_TagKill", SetLastError = true)]
		internal extern static bool _AT_UHF_TagKill(string KillPassword);

		[DllImport("AT_UHF.dll", EntryPoint = "AT_UHF_TagKill_TagSelect", SetLastError = true)]
		internal extern static bool _AT_UHF_TagKill_TagSelect(string KillPassword, string EPC);

		[DllImport("AT_UHF.dll", EntryPoint = "AT_UHF_Permalock", SetLastError = true)]
		internal extern static bool _AT_UHF_Permalock(byte ActionField, bool Secured,
			string AccessPassword);

		[DllImport("AT_UHF.dll", EntryPoint = "AT_UHF_Permalock_TagSelect", SetLastError = true)]
		internal extern static bool _AT_UHF_Permalock_TagSelect(byte ActionField, bool Secured,
			string AccessPassword, string EPC);




		[DllImport("AT_UHF.dll", EntryPoint = "AT_UHF_BankSelectRead_TagSelect", SetLastError = true)]
		internal extern static void _AT_UHF_BankSelectRead_TagSelect(byte MemBank, uint start,
			uint length, string EPC,
			string AccessPWD);


		[DllImport("AT_UHF.dll", EntryPoint = "AT_UHF_BankSelectWrite_TagSelect", SetLastError = true)]
		internal extern static bool _AT_UHF_BankSelectWrite_TagSelect(byte MemBank, uint start,
			string strWriteData, string EPC, string AccessPWD);

		[DllImport("AT_UHF.dll", EntryPoint = "AT_UHF_ReadUID_TagSelect", SetLastError = true)]
		internal extern static void _AT_UHF_ReadUID_TagSelect(byte bCode, string EPC);

		[DllImport("AT_UHF.dll", EntryPoint = "AT_UHF_PowerOnInit", SetLastError = true)]
		internal extern static bool _AT_UHF_PowerOnInit(); // 전원 ON + 리더 설정 초기화

		[DllImport("AT_UHF.dll", EntryPoint = "AT_UHF_GetLibVersion", SetLastError = true)]
		internal extern static void _AT_UHF_GetLibVersion(string szCtrlValue);

		[DllImport("AT_UHF.dll", EntryPoint = "AT_UHF_InventoryOnce_TagSelect_Done", SetLastError = true)]
		internal extern static AccessResult _AT_UHF_InventoryOnce_TagSelect_Done(string Result, string EPC);

		[DllImport("AT_UHF.dll", EntryPoint = "AT_UHF_BankSelectRead_TagSelect_Done", SetLastError = true)]
		internal extern static AccessResult _AT_UHF_BankSelectRead_TagSelect_Done(string Result, byte MemBank, uint start,
			uint length, string EPC, string AccessPWD);

		[DllImport("AT_UHF.dll", EntryPoint = "AT_UHF_BankSelectWrite_TagSelect_Done", SetLastError = true)]
		internal extern static AccessResult _AT_UHF_BankSelectWrite_TagSelect_Done(byte MemBank, uint start,
			string strWriteData, string EPC, string AccessPWD);

		[DllImport("AT_UHF.dll", EntryPoint = "AT_UHF_Lock_TagSelect_Done", SetLastError = true)]
		internal extern static AccessResult _AT_UHF_Lock_TagSelect_Done(bool kill_pwd, bool access_pwd,
			bool epc, bool tid, bool user, string AccessPassword, string EPC);

		[DllImport("AT_UHF.dll", EntryPoint = "AT_UHF_UnLock_TagSelect_Done", SetLastError = true)]
		internal extern static AccessResult _AT_UHF_UnLock_TagSelect_Done(bool kill_pwd, bool access_pwd,
			bool epc, bool tid, bool user, string AccessPassword, string EPC);

		[DllImport("AT_UHF.dll", EntryPoint = "AT_UHF_Permalock_TagSelect_Done", SetLastError = true)]
		internal extern static AccessResult _AT_UHF_Permalock_TagSelect_Done(byte ActionField, bool Secured,
			string AccessPassword, string EPC);

		[DllImport("AT_UHF.dll", EntryPoint = "AT_UHF_TagKill_TagSelect_Done", SetLastError = true)]
		internal extern static AccessResult _AT_UHF_TagKill_TagSelect_Done(string KillPassword, string EPC);

		[DllImport("AT_UHF.dll", EntryPoint = "AT_UHF_HWND_EX", SetLastError = true)]
		internal extern static void _AT_UHF_HWND_EX(IntPtr handle, ReportMode report_mode_set, 
				ReportMode report_mode_reset);

		[DllImport("AT_UHF.dll", EntryPoint = "AT_UHF_GET_EPC", SetLastError = true)]
		internal extern static void _AT_UHF_GET_EPC(string szResult);

		[DllImport("AT_UHF.dll", EntryPoint = "AT_UHF_GET_DATA", SetLastError = true)]
		internal extern static void _AT_UHF_GET_DATA(string szResult);

		[DllImport("AT_UHF.dll", EntryPoint = "AT_UHF_GET_LAST_ERROR", SetLastError = true)]
		internal extern static IntPtr _AT_UHF_GET_LAST_ERROR();

		[DllImport("AT_UHF.dll", EntryPoint = "AT_UHF_GET_RESULT_MESSAGE", SetLastError = true)]
		internal extern static void _AT_UHF_GET_RESULT_MESSAGE(string szResult, UInt32 msg,
				IntPtr wParam, IntPtr lParam); // UHF 리더 이벤트 전용

		[DllImport("AT_UHF.dll", EntryPoint = "AT_UHF_GetFirmwareVersion", SetLastError = true)]
		internal extern static void _AT_UHF_GetFirmwareVersion(string szValue);

		[DllImport("AT_UHF.dll", EntryPoint = "AT_UHF_InventoryOnce_BankSelect_Done", SetLastError = true)]
		internal extern static AccessResult _AT_UHF_InventoryOnce_BankSelect_Done(String Result,
			byte MemBank_s, uint PatternStart, String Pattern_s);

		[DllImport("AT_UHF.dll", EntryPoint = "AT_UHF_BankSelectRead_BankSelect_Done", SetLastError = true)]
		internal extern static AccessResult _AT_UHF_BankSelectRead_BankSelect_Done(String szResult,
			byte MemBank, uint start, uint length,
			byte MemBank_s, uint PatternStart, String Pattern_s, String strAccessPWD);

		[DllImport("AT_UHF.dll", EntryPoint = "AT_UHF_BankSelectWrite_BankSelect_Done", SetLastError = true)]
		internal extern static AccessResult _AT_UHF_BankSelectWrite_BankSelect_Done(byte MemBank, uint Start,
			String strWriteData, byte MemBank_s, uint PatternStart, String Pattern_s, String strAccessPWD);

		[DllImport("AT_UHF.dll", EntryPoint = "AT_UHF_Lock_BankSelect_Done", SetLastError = true)]
		internal extern static AccessResult _AT_UHF_Lock_BankSelect_Done(bool kill_pwd, bool access_pwd,
			bool epc, bool tid, bool user, String szAccessPWD, byte MemBank_s, uint PatternStart, String Pattern_s);

		[DllImport("AT_UHF.dll", EntryPoint = "AT_UHF_UnLock_BankSelect_Done", SetLastError = true)]
		internal extern static AccessResult _AT_UHF_UnLock_BankSelect_Done(bool kill_pwd, bool access_pwd,
			bool epc, bool tid, bool user, String szAccessPWD, byte MemBank_s, uint PatternStart, String Pattern_s);

		[DllImport("AT_UHF.dll", EntryPoint = "AT_UHF_Permalock_BankSelect_Done", SetLastError = true)]
		internal extern static AccessResult _AT_UHF_Permalock_BankSelect_Done(byte ActionField, bool Secured,
			String szAccessPWD, byte MemBank_s, uint PatternStart, String Pattern_s);

		[DllImport("AT_UHF.dll", EntryPoint = "AT_UHF_TagKill_BankSelect_Done", SetLastError = true)]
		internal extern static AccessResult _AT_UHF_TagKill_BankSelect_Done(String Kill_PWD,
			byte MemBank_s, uint Offset_s, String PatternStart, String szAccessPWD);

		[DllImport("AT_UHF.dll", EntryPoint = "AT_UHF_BankSelectRead_BankSelect", SetLastError = true)]
		internal extern static bool _AT_UHF_BankSelectRead_BankSelect(byte MemBank, uint Start, uint length, bool multi,
			byte MemBank_s, uint Offset_s, String Pattern_s, String strAccessPWD);

		[DllImport("AT_UHF.dll", EntryPoint = "AT_UHF_BankSelectWrite_BankSelect", SetLastError = true)]
		internal extern static bool _AT_UHF_BankSelectWrite_BankSelect(byte MemBank, uint Start,
			String strWriteData, bool multi, byte MemBank_s, uint Offset_s, String Pattern_s, String strAccessPWD);

		[DllImport("AT_UHF.dll", EntryPoint = "AT_UHF_SET_InventoryTarget", SetLastError = true)]
		internal extern static bool _AT_UHF_SET_InventoryTarget(byte mode_set);

		[DllImport("AT_UHF.dll", EntryPoint = "AT_UHF_GET_InventoryTarget", SetLastError = true)]
		internal extern static bool _AT_UHF_GET_InventoryTarget(ref byte mode_set);

		[DllImport("AT_UHF.dll", EntryPoint = "AT_UHF_GET_XcvrMaxPwr", SetLastError = true)]
		internal extern static bool _AT_UHF_GET_XcvrMaxPwr(ref UInt32 pPwr);

		[DllImport("AT_UHF.dll", EntryPoint = "AT_UHF_Lock_BankSelect", SetLastError = true)]
		internal extern static bool _AT_UHF_Lock_BankSelect(bool kill_pwd, bool access_pwd, bool epc, bool tid, bool user, bool multi, string strAccessPWD, byte MemBank_s, uint Offset_s, string Pattern_s);

		[DllImport("AT_UHF.dll", EntryPoint = "AT_UHF_UnLock_BankSelect", SetLastError = true)]
		internal extern static bool _AT_UHF_UnLock_BankSelect(bool kill_pwd, bool access_pwd, bool epc, bool tid, bool user, bool multi, string strAccessPWD, byte MemBank_s, uint Offset_s, string Pattern_s);

		[DllImport("AT_UHF.dll", EntryPoint = "AT_UHF_Permalock_BankSelect", SetLastError = true)]
		internal extern static bool _AT_UHF_Permalock_BankSelect(byte ActionField, bool Secured, bool multi, string strAccessPWD, byte MemBank_s, uint Offset_s, string Pattern_s);

		[DllImport("AT_UHF.dll", EntryPoint = "AT_UHF_TagKill_BankSelect", SetLastError = true)]
		internal extern static bool _AT_UHF_TagKill_BankSelect(String Kill_PWD, bool multi, byte MemBank_s, uint Offset_s, String Pattern_s, string szAccessPWD);

		/// <summary>
		/// Same as the parameterless constructor, plus the callback target.
		/// </summary>
		public CUHFHost(Object Form)
		{
			uhfmsgwnd = new UHFMsgWnd(this);
			ActivatedForm = Form;
		}
		public CUHFHost()
		{
			uhfmsgwnd = new UHFMsgWnd(this);
		}
		public Object ActivatedForm
		{
			set
			{
				// The cast throws InvalidCastException for an object that does not implement
				// IUHFHost. Null is accepted and silences all callbacks.
				actForm = (IUHFHost)value;
			}
		}

		/// <summary>
		/// 리더 파워를 켭니다. DLL 로딩시 리더가 켜지지 않았다면 1번만 호출해야 합니다.
		/// </summary>
		public void PowerON()
		{
			_AT_UHF_PowerON();
		}

		/// <summary>
		/// 리더 파워를 끕니다.
		/// </summary>
		public void PowerOFF()
		{
			_AT_UHF_PowerOFF();
		}

		/// <summary>
		/// 리더 연결 요청을 합니다.
		/// </summary>
		/// <returns>성공 여부</returns>
		public bool Open()
		{
			bool bRet = false;

			// The window is registered before the connection is requested, so any result posted
			// during or right after opening already has a window to receive it.
			_AT_UHF_HWND(uhfmsgwnd.Hwnd);
			// This result is kept and ANDed below. The inventory target is set to FLAG_AB even
			// when opening fails, and Open returns true only if both calls succeed.
			bRet = _AT_UHF_Open();

			//inventory 의 target을 flag a 맟으면 inventory가 자주 중단됨. 
			//		이로인해. 처음 접속시 flag b로 강제설정 바꿈. pc에서도 마찬가지로 바꿔줘야 함.
			bRet = _AT_UHF_SET_InventoryTarget((byte)InventoryFlagMode.FLAG_AB) && bRet;

			return bRet;
		}

		/// <summary>
		/// 리더 연결 상태를 확인합니다.
		/// </summary>
		/// <returns>연결됨(true) / 연결되지 않음(false)</returns>
		public bool IsOpen()
		{
			return _AT_UHF_IsOpen();
		}

		public string GetLibVersion()
		{
			// A 50-character '\0'-filled string serves as the output buffer, and its length caps
			// what the native call can write. Unlike LibVersion, the padding '\0' characters are
			// returned too.
			string szCtrlValue = new string('\0', 50);
			_AT_UHF_GetLibVersion(szCtrlValue);
			return szCtrlValue;

		}

		public string LibVersion
		{
			get
			{
				string szCtrlValue = new string('\0', 50);
				_AT_UHF_GetLibVersion(szCtrlValue);
				// Needs at least one '\0' left in the 50-character buffer. Otherwise IndexOf
				// returns -1 and Substring throws ArgumentOutOfRangeException.
				return szCtrlValue.Substring(0,szCtrlValue.IndexOf('\0'));
			}
		}

		public string FirmwareVersion
		{
			get
			{
				string szCtrlValue = new string('\0', 50);
				_AT_UHF_GetFirmwareVersion(szCtrlValue);
				// Same buffer rule as LibVersion: the text ends at the first '\0'.
				return szCtrlValue.Substring(0, szCtrlValue.IndexOf('\0'));
			}
		}

		/// <summary>
		/// 리더 동작을 정지를 요청합니다.
		/// </summary>
		public void Stop()
		{
			// Cleared before the stop request, so memory data arriving afterwards no longer
			// triggers the EPC fetch in ReadMemoryData.
			BankSelect = false;
			_AT_UHF_Stop();
		}

		/// <summary>
		/// 리더 연결 종료를 요청 합니다.
		/// </summary>
		public void Close()
		{
			_AT_UHF_Close();
		}

		/// <summary>
		/// 태그에서 UID를 읽어옵니다.
		/// </summary>
		/// <param name="bCode">읽는 방식 0 : 한번만 읽기 , 1: 동작 중지까지 연속해서 읽기</param>
		public void ReadUID(UIDREAD_CODE code)
		{
			// The enum's character code is the byte sent; for example, EPC_GEN2_ONE_TAG sends 0x65
			// ('e').
			_AT_UHF_ReadUID((byte)code);
		}

		public void ReadUID_TagSelect(UIDREAD_CODE code, String EPC)
		{
			_AT_UHF_ReadUID_TagSelect((byte)code, EPC);
		}

		/// <summary>
		/// 특정 메모리영역(EPC/Reserved/User...)을 읽을 수 있도록 설정(Adapt in FW. 1.3.3.3 이상버전)
		/// </summary>
		/// <param name="MemBank">메모리 영역</param>
		/// <param name="start">읽기시작 WORD</param>
		/// <param name="length">읽을 WORD개수</param>
		public void BankSelectRead(MEMBANK_CODE MemBank, uint start, uint length)
		{
			_AT_UHF_BankSelectRead((byte)MemBank, start, length, null);
		}

		/// <summary>
		/// 특정 메모리영역(EPC/Reserved/User...)을 읽을 수 있도록 설정(Adapt in FW. 1.3.3.3 이상버전)
		/// </summary>
		/// <param name="MemBank">메모리 영역</param>
		/// <param name="start">읽기시작 WORD</param>
		/// <param name="length">읽을 WORD개수</param>
		/// <param name="AccessPWD">Access Password (필요없을 경우 NULL)</param>
		public void BankSelectRead(MEMBANK_CODE MemBank, uint start, uint length, string AccessPWD)
		{
			_AT_UHF_BankSelectRead((byte)MemBank, start, length, AccessPWD);
		}

		public void BankSelectRead_TagSelect(MEMBANK_CODE MemBank, uint start, uint length, string EPC)
		{
			_AT_UHF_BankSelectRead_TagSelect((byte)MemBank, start, length, EPC, null);
		}

		public void BankSelectRead_TagSelect(MEMBANK_CODE MemBank, uint start, uint length, string EPC, string AccessPWD)
		{
			_AT_UHF_BankSelectRead_TagSelect((byte)MemBank, start, length, EPC, AccessPWD);
		}

		/// <summary>
		/// 특정 메모리영역(EPC/Reserved/User...)을 읽을 수 있도록 설정(Adapt in FW. 1.3.3.3 이상버전)
		/// </summary>
		/// <param name="MemBank">메모리 영역</param>
		/// <param name="start">읽기시작 WORD</param>
		/// <param name="length">읽을 WORD개수</param>
		/// <param name="multi">
		/// True: Multi 태그 처리 방식(해당 태그 검색 필요,high)
		/// False: Single 태그 처리 방식(해당 태그 검색 불필요,low)
		/// </param>
		/// <param name="MemBank_s">메모리 패턴 영역</param>
		/// <param name="Offset_s">메모리 패턴 시작 비트(Pattern Start)</param>
		/// <param name="Pattern_s">메모리 패턴 값</param>
		/// <returns>읽기 성공 여부</returns>

		public bool BankSelectRead_BankSelect(MEMBANK_CODE MemBank, uint start, uint length, bool multi, MEMBANK_CODE MemBank_s, uint Offset_s, String Pattern_s)
		{
			// Set before the request and left set even if the call returns false. Only Stop or
			// ReadReply clears it. While it is set and ACCESS_EPC reporting is on, ReadMemoryData
			// also fetches the EPC.
			BankSelect = true;
			return (_AT_UHF_BankSelectRead_BankSelect((byte)MemBank, start, length, multi, (byte)MemBank_s, Offset_s, Pattern_s, null));
		}

		/// <summary>
		/// 특정 메모리영역(EPC/Reserved/User...)을 읽을 수 있도록 설정(Adapt in FW. 1.3.3.3 이상버전)
		/// </summary>
		/// <param name="MemBank">메모리 영역</param>
		/// <param name="start">읽기시작 WORD</param>
		/// <param name="length">읽을 WORD개수</param>
		/// <param name="multi">
		/// True: Multi 태그 처리 방식(해당 태그 검색 필요,high)
		/// False: Single 태그 처리 방식(해당 태그 검색 불필요,low)
		/// </param>
		/// <param name="MemBank_s">메모리 패턴 영역</param>
		/// <param name="Offset_s">메모리 패턴 시작 비트(Pattern Start)</param>
		/// <param name="Pattern_s">메모리 패턴 값</param>
		/// <param name="strAccessPWD">Access Password</param>
		/// <returns>읽기 성공 여부</returns>
		public bool BankSelectRead_BankSelect(MEMBANK_CODE MemBank, uint start, uint length, bool multi, MEMBANK_CODE MemBank_s, uint Offset_s, String Pattern_s, String strAccessPWD)
		{
			// Same BankSelect rule as the overload without a password.
			BankSelect = true;
			return (_AT_UHF_BankSelectRead_BankSelect((byte)MemBank, start, length, multi, (byte)MemBank_s, Offset_s, Pattern_s, strAccessPWD));
		}

		public bool BankSelectWrite(MEMBANK_CODE MemBank, uint start, string strWriteData)
		{
			return (_AT_UHF_BankSelectWrite((byte)MemBank, start, strWriteData, null));
		}

		public bool BankSelectWrite(MEMBANK_CODE MemBank, uint start, string strWriteData, string AccessPWD)
		{
			return (_AT_UHF_BankSelectWrite((byte)MemBank, start, strWriteData, AccessPWD));
		}

		public bool BankSelectWrite_TagSelect(MEMBANK_CODE MemBank, uint start, string strWriteData, string EPC)
		{
			return (_AT_UHF_BankSelectWrite_TagSelect((byte)MemBank, start, strWriteData, EPC, null));
		}

		public bool BankSelectWrite_TagSelect(MEMBANK_CODE MemBank, uint start, string strWriteData, string EPC, string AccessPWD)
		{
			return (_AT_UHF_BankSelectWrite_TagSelect((byte)MemBank, start, strWriteData, EPC, AccessPWD));
		}

		/// <summary>
		/// 특정 메모리영역(EPC/Reserved/User...)을 쓸 수 있도록 설정(Adapt in FW. 1.3.3.3 이상버전)
		/// </summary>
		/// <param name="MemBank">쓰기 메모리 영역</param>
		/// <param name="Start">쓰기시작 WORD</param>
		/// <param name="strWriteData">쓰기 데이터</param>
		/// <param name="multi">
		/// True: Multi 태그 처리 방식(해당 태그 검색 필요,high)
		/// False: Single 태그 처리 방식(해당 태그 검색 불필요,low)
		/// </param>
		/// <param name="MemBank_s">메모리 패턴 영역</param>
		/// <param name="Offset_s">메모리 패턴 시작 비트(Pattern Start)</param>
		/// <param name="Pattern_s">메모리 패턴 값</param>
		/// <returns>쓰기 성공 여부</returns>
		public bool BankSelectWrite_BankSelect(MEMBANK_CODE MemBank, uint start, String strWriteData, bool multi, MEMBANK_CODE MemBank_s, uint Offset_s, String Pattern_s)
		{
			// Same BankSelect rule as BankSelectRead_BankSelect.
			BankSelect = true;
			return (_AT_UHF_BankSelectWrite_BankSelect((byte)MemBank, start, strWriteData, multi, (byte)MemBank_s, Offset_s, Pattern_s, null));
		}

		/// <summary>
		/// 특정 메모리영역(EPC/Reserved/User...)을 쓸 수 있도록 설정(Adapt in FW. 1.3.3.3 이상버전)
		/// </summary>
		/// <param name="MemBank">쓰기 메모리 영역</param>
		/// <param name="Start">쓰기시작 WORD</param>
		/// <param name="strWriteData">쓰기 데이터</param>
		/// <param name="multi">
		/// True: Multi 태그 처리 방식(해당 태그 검색 필요,high)
		/// False: Single 태그 처리 방식(해당 태그 검색 불필요,low)
		/// </param>
		/// <param name="MemBank_s">메모리 패턴 영역</param>
		/// <param name="Offset_s">메모리 패턴 시작 비트(Pattern Start)</param>
		/// <param name="Pattern_s">메모리 패턴 값</param>
		/// <param name="strAccessPWD">Access Password</param>
		/// <returns>쓰기 성공 여부</returns>
		public bool BankSelectWrite_BankSelect(MEMBANK_CODE MemBank, uint start, String strWriteData, bool multi, MEMBANK_CODE MemBank_s, uint Offset_s, String Pattern_s, String strAccessPWD)
		{
			// Same BankSelect rule as BankSelectRead_BankSelect.
			BankSelect = true;
			return (_AT_UHF_BankSelectWrite_BankSelect((byte)MemBank, start, strWriteData, multi, (byte)MemBank_s, Offset_s, Pattern_s, strAccessPWD));
		}


		/// <summary>
		/// 연속 읽기를 요청합니다.
		/// </summary>
		public void ReadEPC_Continuous()
		{
			_AT_UHF_ReadEPC_Continuous();
		}

		public bool Lock(bool kill_pwd, bool access_pwd, bool epc, bool tid, bool user, string AccessPWD)
		{
			return _AT_UHF_Lock(kill_pwd, access_pwd, epc, tid, user, AccessPWD);
		}

		public bool Lock_TagSelect(bool kill_pwd, bool access_pwd, bool epc, bool tid, bool user, string AccessPWD, string EPC)
		{
			return _AT_UHF_Lock_TagSelect(kill_pwd, access_pwd, epc, tid, user, AccessPWD, EPC);
		}

		/// <summary>
		/// 특정 메모리영역(EPC/Reserved/User...)을 Lock할 수 있도록 설정(Adapt in FW. 1.3.3.3 이상버전)
		/// </summary>
		/// <param name="kill_pwd">태그의 Kill Password 영역</param>
		/// <param name="access_pwd">태그의 Access Password 영역</param>
		/// <param name="epc">태그의 EPC 영역</param>
		/// <param name="tid">태그의 TID 영역</param>
		/// <param name="user">태그의 User 영역</param>
		/// <param name="multi">
		/// True: Multi 태그 처리 방식(해당 태그 검색 필요,high)
		/// False: Single 태그 처리 방식(해당 태그 검색 불필요,low)
		/// </param>
		/// <param name="strAccessPWD">현재 접근하려는 태그의 Access Password</param>
		/// <param name="MemBank_s">메모리 패턴 영역</param>
		/// <param name="Offset_s">메모리 패턴 시작 비트(Pattern Start)</param>
		/// <param name="Pattern_s">메모리 패턴 값</param>
		/// <returns>Lock 성공 여부</returns>
		public bool Lock_BankSelect(bool kill_pwd, bool access_pwd, bool epc, bool tid, bool user, bool multi,
			string strAccessPWD, MEMBANK_CODE MemBank_s, uint Offset_s, string Pattern_s)
		{
			// Same BankSelect rule as BankSelectRead_BankSelect.
			BankSelect = true;
			return _AT_UHF_Lock_BankSelect(kill_pwd, access_pwd, epc, tid, user, multi, strAccessPWD,
				(byte)MemBank_s, Offset_s, Pattern_s);
		}

		public bool UnLock(bool kill_pwd, bool access_pwd, bool epc, bool tid, bool user, string AccessPWD)
		{
			return _AT_UHF_UnLock(kill_pwd, access_pwd, epc, tid, user, AccessPWD);
		}

		public bool UnLock_TagSelect(bool kill_pwd, bool access_pwd, bool epc, bool tid, bool user, string AccessPWD, string EPC)
		{
			return _AT_UHF_UnLock_TagSelect(kill_pwd, access_pwd, epc, tid, user, AccessPWD, EPC);
		}

		/// <summary>
		/// 특정 메모리영역(EPC/Reserved/User...)을 UnLock할 수 있도록 설정(Adapt in FW. 1.3.3.3 이상버전)
		/// </summary>
		/// <param name="kill_pwd">태그의 Kill Password 영역</param>
		/// <param name="access_pwd">태그의 Access Password 영역</param>
		/// <param name="epc">태그의 EPC 영역</param>
		/// <param name="tid">태그의 TID 영역</param>
		/// <param name="user">태그의 User 영역</param>
		/// <param name="multi">
		/// True: Multi 태그 처리 방식(해당 태그 검색 필요,high)
		/// False: Single 태그 처리 방식(해당 태그 검색 불필요,low)
		/// </param>
		/// <param name="strAccessPWD">현재 접근하려는 태그의 Access Password</param>
		/// <param name="MemBank_s">메모리 패턴 영역</param>
		/// <param name="Offset_s">메모리 패턴 시작 비트(Pattern Start)</param>
		/// <param name="Pattern_s">메모리 패턴 값</param>
		/// <returns>UnLock 성공 여부</returns>
		public bool UnLock_BankSelect(bool kill_pwd, bool access_pwd, bool epc, bool tid, bool user, bool multi,
			string strAccessPWD, MEMBANK_CODE MemBank_s, uint Offset_s, string Pattern_s)
		{
			// Same BankSelect rule as BankSelectRead_BankSelect.
			BankSelect = true;
			return _AT_UHF_UnLock_BankSelect(kill_pwd, access_pwd, epc, tid, user, multi, strAccessPWD,
				(byte)MemBank_s, Offset_s, Pattern_s);
		}

		public bool TagKill(string KillPWD)
		{
			return _AT_UHF_TagKill(KillPWD);
		}

		public bool TagKill_TagSelect(string KillPWD, string EPC)
		{
			return _AT_UHF_TagKill_TagSelect(KillPWD, EPC);
		}

		/// <summary>
		/// 특정 메모리영역(EPC/Reserved/User...)을 Kill 할 수 있도록 설정(Adapt in FW. 1.3.3.3 이상버전)
		/// </summary>
		/// <param name="Kill_PWD">Kill 비밀번호</param>
		/// <param name="multi">
		/// True: Multi 태그 처리 방식(해당 태그 검색 필요,high)
		/// False: Single 태그 처리 방식(해당 태그 검색 불필요,low)
		/// </param>
		/// <param name="MemBank_s">메모리 패턴 영역</param>
		/// <param name="Offset_s">메모리 패턴 시작 비트(Pattern Start)</param>
		/// <param name="Pattern_s">메모리 패턴 값</param>
		/// <returns>Kill 성공 여부</returns>
		public bool TagKill_BankSelect(String Kill_PWD, bool multi, MEMBANK_CODE MemBank_s, uint Offset_s, String Pattern_s)
		{
			// Same BankSelect rule as BankSelectRead_BankSelect. The access password is always
			// passed as null.
			BankSelect = true;
			return (_AT_UHF_TagKill_BankSelect(Kill_PWD, multi, (byte)MemBank_s, Offset_s, Pattern_s, null));
		}

		/// <summary>
		/// 특정 메모리영역(EPC/Reserved/User...)을 Permalock할 수 있도록 설정(Adapt in FW. 1.3.3.3 이상버전)
		/// </summary>
		/// <param name="ActionField">Action 필드</param>
		/// <param name="Secured">Password 영역 Secured 설정  값</param>
		/// <param name="AccessPWD">Access Password</param>
		/// <returns>Permalock 성공 여부</returns>
		public bool Permalock(ActField ActionField, bool Secured,
			string AccessPWD)
		{
			return _AT_UHF_Permalock((byte)ActionField, Secured, AccessPWD);
		}

		public bool Permalock_TagSelect(ActField ActionField, bool Secured,
			string AccessPWD, string EPC)
		{
			return _AT_UHF_Permalock_TagSelect((byte)ActionField, Secured, AccessPWD, EPC);
		}

		/// <summary>
		/// 특정 메모리영역(EPC/Reserved/User...)을 Permalock할 수 있도록 설정(Adapt in FW. 1.3.3.3 이상버전)
		/// </summary>
		/// <param name="ActionField">Action 필드</param>
		/// <param name="Secured">Password 영역 Secured 설정  값</param>
		/// <param name="AccessPWD">Access Password</param>
		/// <param name="multi">
		/// True: Multi 태그 처리 방식(해당 태그 검색 필요,high)
		/// False: Single 태그 처리 방식(해당 태그 검색 불필요,low)
		/// </param>
		/// <param name="MemBank_s">메모리 패턴 영역</param>
		/// <param name="Offset_s">메모리 패턴 시작 비트(Pattern Start)</param>
		/// <param name="Pattern_s">메모리 패턴 값</param>
		/// <returns>Permalock 성공 여부</returns>
		public bool Permalock_BankSelect(ActField ActionField, bool Secured, bool multi, string strAccessPWD,
			MEMBANK_CODE MemBank_s, uint Offset_s, String Pattern_s)
		{
			// Same BankSelect rule as BankSelectRead_BankSelect.
			BankSelect = true;
			return _AT_UHF_Permalock_BankSelect((byte)ActionField, Secured, multi, strAccessPWD,
				(byte)MemBank_s, Offset_s, Pattern_s);
		}

		/// <summary>
		/// 리더 응답모드(ReportMode) 설정 함수
		/// </summary>
		/// <param name="mode">리포트모드</param>
		/// <param name="Set">리포트모드 활성(true), 비활성(false) 값 설정</param>
		public void SET_ReportMode(ReportMode mode, bool Set)
		{
			// Only an exact ACCESS_EPC value updates AccEPC. A combined flag value such as
			// WAIT_DONE | ACCESS_EPC changes the reader but not the local copy.
			if (mode == ReportMode.ACCESS_EPC) AccEPC = Set;

			// The native call takes a set mask and a reset mask. The unused mask is 0, so only the
			// bits in mode change.
			if (Set)
			{
				_AT_UHF_HWND_EX(uhfmsgwnd.Hwnd, mode, 0);
			}
			else
			{
				_AT_UHF_HWND_EX(uhfmsgwnd.Hwnd, 0, mode);
			}
		}

		private void ReadEPC(Microsoft.WindowsCE.Forms.Message m)
		{
			if (actForm != null)
			{
				// 1024 characters is the most text this handler can pass on for one message.
				string strData = new string('\0', 1024);
				_AT_UHF_GET_RESULT_MESSAGE(strData, (uint)m.Msg, m.WParam, m.LParam);
				// The > 0 test skips an empty result (first character '\0', index 0) and also a
				// buffer with no terminator (index -1).
				if (strData.IndexOf('\0') > 0)
				{
					actForm.GetAccessEPC(strData.Substring(0, strData.IndexOf('\0')));
				}
			}
		}

		private void ReadMemoryData(Microsoft.WindowsCE.Forms.Message m)
		{
			if (actForm != null)
			{
				// The EPC buffer is filled only when AccEPC and BankSelect are both true.
				// Otherwise it stays all '\0', and the check below skips GetAccessEPC.
				string strEPC = new string('\0', 1024);
				string strData = new string('\0', 8192);

				// The EPC is fetched before the result message, so the host receives GetAccessEPC
				// before the data it belongs to.
				if (AccEPC && BankSelect)
				{
					_AT_UHF_GET_EPC(strEPC);
				}

				_AT_UHF_GET_RESULT_MESSAGE(strData, (uint)m.Msg, m.WParam, m.LParam);

				if (strEPC.IndexOf('\0') > 0)
				{
					actForm.GetAccessEPC(strEPC.Substring(0, strEPC.IndexOf('\0')));
				}

				if (strData.IndexOf('\0') > 0)
				{
					// WndProc routes only wParam 0 and 5 here. A value of 5 is passed on as a
					// reply and 0 as memory data, so the same message id can reach either
					// callback.
					if (m.WParam.ToInt32()==5)
					actForm.GetReply(strData.Substring(0, strData.IndexOf('\0')));
					
					if (m.WParam.ToInt32() == 0)
					actForm.GetMemoryData(strData.Substring(0, strData.IndexOf('\0')));
				}
			}
		}
			
		private void ReadReply(Microsoft.WindowsCE.Forms.Message m)
		{
			if (actForm != null)
			{
				// Same 1024-character limit and empty-result rule as ReadEPC.
				string strReply = new string('\0', 1024);
				_AT_UHF_GET_RESULT_MESSAGE(strReply, (uint)m.Msg, m.WParam, m.LParam);
				if (strReply.IndexOf('\0') > 0)
				{

					actForm.GetReply(strReply.Substring(0, strReply.IndexOf('\0')));
				}

				// Cleared after every reply message, empty or not, but only while a host is
				// attached. With actForm null, BankSelect keeps its value.
				BankSelect = false;
			}
		}

		/// <summary>
		/// 리더의 파라미터
		/// </summary>
		public struct CONTROL_VALUE
		{
			/// <summary>
			/// Filled by GET_ControlValue. Fields whose letter is missing from the reply keep their
			/// defaults (null, 0, false).
			/// </summary>
			public string Version;		// 펌웨어 버전
			public int Power;           // 출력 파워
			public int Qvalue;          // Q 값
			public int Timeout;         // 자동 중지 시간
			/// <summary>
			/// Always equal to Timeout, because both come from the 't' item.
			/// </summary>
			public int ScanTime;		// 모드 버튼 방식의 태그 읽기 횟수 지정
			/// <summary>
			/// 0 to 3 as parsed, or 9 when the 's' item is present but its value is not recognised.
			/// </summary>
			public int SessionValue;    // 연속 읽기시 재청구 시간
			public bool ContinueMode;   // 연속 읽기 성능
			public HOPPING_CODE Hopping;		// Hopping 타입
			public bool Buzzer;			// 버저 상태 유무
			/// <summary>
			/// Built from the 'r' item. If that value does not parse, all channels are false.
			/// </summary>
			public CH_STATE ChState;    // 이용중인 채널 상태
			public bool HoppingOn;		// Hopping 상태 유무
			public int CHNumber;		// 지정된 채널 번호
			public int LBT_Time;        // 이용하려는 채널 사용 대기 시간
		}

		/// <summary>
		/// Channel n corresponds to bit n-1 of the reader's 'r' value. Only bits 0 to 9 are
		/// represented.
		/// </summary>
		public struct CH_STATE
		{
			public bool CH1;
			public bool CH2;
			public bool CH3;
			public bool CH4;
			public bool CH5;
			public bool CH6;
			public bool CH7;
			public bool CH8;
			public bool CH9;
			public bool CH10;
		}

		CH_STATE Parse_CH_State(int ch_state)
		{
			// Each line computes (value & mask) / mask, which yields 0 or 1. For example, 0x005
			// sets CH1 and CH3. Bits above 0x200 are dropped.
			CH_STATE state = new CH_STATE();

			// CH 설정 - 이용하려는 채널들의 상태
			state.CH1 = Convert.ToBoolean((Convert.ToInt64(ch_state) & 0x001) / 0x001);
			state.CH2 = Convert.ToBoolean((Convert.ToInt64(ch_state) & 0x002) / 0x002);
			state.CH3 = Convert.ToBoolean((Convert.ToInt64(ch_state) & 0x004) / 0x004);
			state.CH4 = Convert.ToBoolean((Convert.ToInt64(ch_state) & 0x008) / 0x008);
			state.CH5 = Convert.ToBoolean((Convert.ToInt64(ch_state) & 0x010) / 0x010);
			state.CH6 = Convert.ToBoolean((Convert.ToInt64(ch_state) & 0x020) / 0x020);
			state.CH7 = Convert.ToBoolean((Convert.ToInt64(ch_state) & 0x040) / 0x040);
			state.CH8 = Convert.ToBoolean((Convert.ToInt64(ch_state) & 0x080) / 0x080);
			state.CH9 = Convert.ToBoolean((Convert.ToInt64(ch_state) & 0x100) / 0x100);
			state.CH10 = Convert.ToBoolean((Convert.ToInt64(ch_state) & 0x200) / 0x200);

			return state;
		}
			
		/// <summary>
		/// 리더의 파라미터를 요청합니다.
		/// </summary>
		/// <returns>파라미터</returns>
		public CONTROL_VALUE GET_ControlValue()
		{
			// 4096 characters, the same size recommended above for reader results.
			string szCtrlValue = new string('\0', 4096);
			_AT_UHF_GET_ControlValue((byte)CONTROL_CODE.CTL_ALL, szCtrlValue);
			// The reply must leave a '\0' in the buffer. Otherwise IndexOf returns -1 and
			// Substring throws.
			string strCtrlValue = szCtrlValue.Substring(0, szCtrlValue.IndexOf('\0'));
			CONTROL_VALUE ctrl;
			ctrl = new CONTROL_VALUE();
			ArrayList strIndex = new ArrayList();

			// Every letter starts a new item, and the item runs up to the next letter or the end.
			// A value can therefore contain digits and dots but never a letter, which would split
			// it.
			for (int n = 0; n < strCtrlValue.Length; n++)
			{
				if (Char.IsLetter(strCtrlValue[n]))
					strIndex.Add(n);
			}

			ArrayList szItemValue = new ArrayList();
			for (int i = 0; i < strIndex.Count; i++)
			{
				if (i == strIndex.Count - 1)
					szItemValue.Add(strCtrlValue.Substring((int)strIndex[i],
						strCtrlValue.Length - (int)strIndex[i]));
				else szItemValue.Add(strCtrlValue.Substring((int)strIndex[i],
						(int)strIndex[i + 1] - (int)strIndex[i]));
			}


			foreach (String strItemValue in szItemValue)
			{
				// Each item begins with a letter, so Substring(0, 1) never throws here. Letters
				// without a case are ignored.
				switch (strItemValue.Substring(0, 1))
				{
					case "v":
						ctrl.Version = strItemValue.Substring(1,
							strItemValue.Length - 1);
						break;
					// Convert.ToInt32 throws FormatException for an empty or non-decimal value.
					// Only 'r' catches it, so a bad 'p', 'q', 't', 'n' or 'g' value makes the
					// whole call throw.
					case "p":
						ctrl.Power = Convert.ToInt32(strItemValue.Substring(1,
							strItemValue.Length - 1));
						break;
					case "q":
						ctrl.Qvalue = Convert.ToInt32(strItemValue.Substring(1,
							strItemValue.Length - 1));
						break;
					case "r":
						try
						{
							// The value is parsed as a decimal number: "r1111" becomes 1111 =
							// 0x457, which sets CH1, CH2, CH3, CH5 and CH7, and bit 0x400 is
							// dropped.
							ctrl.ChState =
								Parse_CH_State(Convert.ToInt32(strItemValue.Substring(1, strItemValue.Length - 1)));
						}
						catch
						{
							// A value that does not parse leaves every channel false instead of
							// failing the whole call.
							ctrl.ChState = new CH_STATE();
						}
						break;
					// 't' fills both fields because CTL_TIMEOUT and CTL_SCANTIME share this
					// letter.
					case "t":
						ctrl.Timeout = Convert.ToInt32(strItemValue.Substring(1,
							strItemValue.Length - 1));
                        ctrl.ScanTime = Convert.ToInt32(strItemValue.Substring(1,
                            strItemValue.Length - 1));
						break;
					case "c":
						// Only exactly "1" gives true. Anything else, including an empty value,
						// gives false.
						if (strItemValue.Substring(1, strItemValue.Length - 1).Equals("1"))
							ctrl.ContinueMode = true;
						else ctrl.ContinueMode = false;
						break;
					case "f":
						// There is no case for "5". An unlisted value leaves Hopping at the struct
						// default 0, which is not a defined member.
						switch (strItemValue.Substring(1, strItemValue.Length - 1))
						{
							case "0":
								ctrl.Hopping = HOPPING_CODE.KOREA_FHSS;
								break;
							case "1":
								ctrl.Hopping = HOPPING_CODE.KOREA_LBT;
								break;
							case "2":
								ctrl.Hopping = HOPPING_CODE.JAPAN_LBT;
								break;
							case "3":
								ctrl.Hopping = HOPPING_CODE.EURO_LBT;
								break;
							case "4":
								ctrl.Hopping = HOPPING_CODE.USA_FHSS;
								break;
							case "6":
								ctrl.Hopping = HOPPING_CODE.CHINA_FHSS;
								break;
							case "7":
								ctrl.Hopping = HOPPING_CODE.JAPAN_NO_LBT;
								break;
							case "8":
								ctrl.Hopping = HOPPING_CODE.KOREA_KCCh;
								break;
						}
						break;
					case "b":
						if (strItemValue.Substring(1, strItemValue.Length - 1).Equals("1"))
							ctrl.Buzzer = true;
						else ctrl.Buzzer = false;
						break;
					case "s":
						// "0" must match exactly, while the other codes only need to be the last
						// character. An empty value, as in the sample's leading "s" item, gives 9.
						if (strItemValue.Substring(1, strItemValue.Length - 1).Equals("0"))
							ctrl.SessionValue = 0;
						else if (strItemValue.Substring(1, strItemValue.Length - 1).EndsWith("1"))
							ctrl.SessionValue = 1;
						else if (strItemValue.Substring(1, strItemValue.Length - 1).EndsWith("2"))
							ctrl.SessionValue = 2;
						else if (strItemValue.Substring(1, strItemValue.Length - 1).EndsWith("3"))
							ctrl.SessionValue = 3;
						else ctrl.SessionValue = 9;
						break;
					case "o":
						// Only exactly "1" means hopping is on.
						if (strItemValue.Substring(1, strItemValue.Length - 1).Equals("1"))
							ctrl.HoppingOn = true;
						else ctrl.HoppingOn = false;
						break;
					case "n":
						ctrl.CHNumber =
							(Convert.ToInt32(strItemValue.Substring(1, strItemValue.Length - 1)));
						break;
					case "g":
						ctrl.LBT_Time =
							(Convert.ToInt32(strItemValue.Substring(1, strItemValue.Length - 1)));
						break;
				}
			}
			return ctrl;
		}
			
		/// <summary>
		/// 슬롯 카운터 Q 값을 설정합니다.
		/// </summary>
		/// <param name="QValue">슬롯 카운터 Q 값(0~8)</param>
		/// <returns>성공 여부</returns>
		public bool SET_QValue(uint QValue) { return (_AT_UHF_SET_QValue(QValue)); }

		/// <summary>
		/// 타임 아웃을 설정합니다.
		/// </summary>
		/// <param name="Timeout">자동 중지 시간값(10 msec 단위)</param>
		/// <returns>성공 여부</returns>
		public bool SET_TimeOut(uint Timeout) { return (_AT_UHF_SET_TimeOut(Timeout)); }

		/// <summary>
		/// 모드(mode) 버튼 방식의 태그읽기 횟수를 지정합니다.
		/// </summary>
		/// <param name="Timeout">모드버튼 방식의 태그읽기 횟수값(10 msec 단위)</param>
		/// <returns>성공 여부</returns>
		public bool SET_ScanTime(uint Timeout) { return (_AT_UHF_SET_TimeOut(Timeout)); }

		/// <summary>
		/// 리더의 출력 파워를 설정합니다.
		/// </summary>
		/// <param name="PowerValue">리더의 출력 파워</param>
		/// <returns>성공 여부</returns>
		public bool SET_PowerControl(uint PowerValue)
		{
			return _AT_UHF_SET_PowerControl(PowerValue);
		}

		/// <summary>
		/// 버저 기능을 설정합니다.
		/// </summary>
		/// <param name="bCode">버저 동작 정지 설정, 0 : 정지, 1 : 동작</param>
		/// <returns>성공 여부</returns>
		public bool SET_BuzzerOnOff(bool bCode) { return (_AT_UHF_SET_BuzzerOnOff(bCode)); }

		/// <summary>
		/// 연속 읽기 처리 방식을 설정합니다.
		/// </summary>
		/// <param name="bCode">연속 읽기 성능 설정 0 : Low , Pulsed 모드, 1 : High , Continuous 모드</param>
		/// <returns>성공 여부</returns>
		public bool SET_ContinueModeONOff(bool bCode)
		{
			return (_AT_UHF_SET_ContinueModeONOff(bCode));
		}

		/// <summary>
		/// 연속 읽기 모드에서 재청구 시간을 설정합니다.
		/// </summary>
		/// <param name="SessionValue">연속 읽기 모드에서 재청구 시간</param>
		/// <returns>성공 여부</returns>
		public bool SET_Session(uint SessionValue)
		{
			// Maps 0 to 3 onto the characters '0' to '3' (0x30 to 0x33). Any other value returns
			// false without contacting the reader.
			byte Code = 0;
			if (SessionValue == 0x00) Code = 0x30;
			else if (SessionValue == 0x01) Code = 0x31;
			else if (SessionValue == 0x02) Code = 0x32;
			else if (SessionValue == 0x03) Code = 0x33;
			else return false;

			return (_AT_UHF_SET_Session(Code));
		}

		public bool SET_InventoryTarget(InventoryFlagMode mode_set)
		{
			return (_AT_UHF_SET_InventoryTarget((byte)mode_set));
		}

		public bool GET_InventoryTarget(ref InventoryFlagMode mode_set)
		{
			// mode_set is written even when the call fails. In that case it holds whatever the
			// native call left in mode, or 0 if untouched, and 0 is not an InventoryFlagMode
			// member.
			bool bRet;
			byte mode = 0;
			bRet = _AT_UHF_GET_InventoryTarget(ref mode);
			mode_set = (InventoryFlagMode)mode;
			return bRet;
		}


		public bool GET_MaxPwr(ref UInt32 pwr)
		{
			return _AT_UHF_GET_XcvrMaxPwr(ref pwr);
		}

		/// <summary>
		/// 이용중인 채널 상태를 설정합니다.
		/// FCC Law : 리더가 채널 진입시 이용 중인 경우 채널에서 사용하지 않는 기능은(현재 Random 기능) 
		/// 채널을 사용하는 경우 채널을 끊을 수 있습니다. 
		/// 국내 MPT Law : FCC와 다름. Hopping Type이 LBT 사용시 이용 중인 채널이 사용하지 않는 기능 그래도 유지 
		/// </summary>
		/// <param name="State">이용하려는 채널들의 상태 설정 값</param>
		/// <returns>성공 여부</returns>

		public bool SET_LBT_CHState(CH_STATE State)
		{
			// Reads the whole parameter set from the reader first to learn the hopping type. This
			// is a full GET_ControlValue round trip, which throws on a malformed reply.
			HOPPING_CODE current_hopping = this.GET_ControlValue().Hopping;
			int scale = 0;
			// Under JAPAN_LBT, asking for CH1, CH9 or CH10 rejects the whole request with false,
			// and nothing is sent.
			if (State.CH1)
			{
				if (HOPPING_CODE.JAPAN_LBT == current_hopping) return false;
				else scale += 1;
			}
			// Each channel adds its bit, mirroring Parse_CH_State; for example, CH2 and CH4 give
			// 0x00A.
			if (State.CH2) scale += 0x002;
			if (State.CH3) scale += 0x004;
			if (State.CH4) scale += 0x008;
			if (State.CH5) scale += 0x010;
			if (State.CH6) scale += 0x020;
			if (State.CH7) scale += 0x040;
			if (State.CH8) scale += 0x080;
			if (State.CH9)
			{
				if (HOPPING_CODE.JAPAN_LBT == current_hopping) return false;
				else scale += 0x100;
			}
			if (State.CH10)
			{
				if (HOPPING_CODE.JAPAN_LBT == current_hopping) return false;
				else scale += 0x200;
			}

			return (_AT_UHF_SET_LBT_CHState((uint)scale));
		}

		public bool SET_LBT_Time(uint LBT_Time) { return (_AT_UHF_SET_LBT_Time(LBT_Time)); }

		/// <summary>
		/// 기본값으로 설정함
		/// </summary>
		/// <returns>성공 여부</returns>
		public bool SET_Default()
		{
			return (_AT_UHF_SET_Default());
		}

		public bool PowerOnInit() { return (_AT_UHF_PowerOnInit()); }

		/// <summary>
		/// 리더에서 이용할 채널을 지정합니다.
		/// </summary>
		/// <param name="CHNumber">지정된 채널 값(0 ~ 49)</param>
		/// <returns>성공 여부</returns>
		public bool SET_CHNumber(uint CHNumber)
		{
			return (_AT_UHF_SET_CHNumber(CHNumber));
		}

		/// <summary>
		/// 리더가 다른 채널로 Hopping 하도록 설정 하는 함수.
		/// </summary>
		/// <param name="bCode">true : Hopping ON, false : Hopping OFF</param>
		/// <returns>성공 여부</returns>
		public bool SET_HoppingONOFF(bool bCode) { return (_AT_UHF_SET_HoppingONOFF(bCode)); }

		/// <summary>
		/// 리더의 주파수 Hopping 타입을 설정합니다.
		/// </summary>
		/// <param name="HoppingCode">Hopping 타입</param>
		/// <returns>성공 여부</returns>
		public bool AT_UHF_SET_Hopping(HOPPING_CODE HoppingCode) { return (_AT_UHF_SET_Hopping(HoppingCode)); }

		/// <summary>
		/// wav 파일 이름을 Play 시킨다.
		/// </summary>

		#region 사운드 재생
		//파일 이름을 풀 경로를 입력합니다. 예: \Program Files\MyProject\Sound\Success.wav
		public static void PlaySound(string fileName)
		{
			// SND_ASYNC returns at once. SND_NOSTOP keeps a sound that is already playing, and in
			// that case this one is not played.
			PlaySound(fileName, IntPtr.Zero,
				(int)(PlaySoundFlags.SND_ASYNC | PlaySoundFlags.SND_NOSTOP | PlaySoundFlags.SND_FILENAME));
		}
		public static void PlaySuccess()
		{
			// Fixed file names in the device's \Windows folder. The result is ignored, so no error
			// reaches the caller.
			PlaySound("\\Windows\\Success.wav", IntPtr.Zero,
				(int)(PlaySoundFlags.SND_ASYNC | PlaySoundFlags.SND_NOSTOP | PlaySoundFlags.SND_FILENAME));
		}
		public static void PlayFail()
		{
			PlaySound("\\Windows\\fail.wav", IntPtr.Zero,
				(int)(PlaySoundFlags.SND_ASYNC | PlaySoundFlags.SND_NOSTOP | PlaySoundFlags.SND_FILENAME));
		}
		#endregion

		/// <summary>
		/// 리더 단일 Inventory 처리 완료 응답에 대한 처리 EPC를 선택했을 경우 EPC도 응답됩니다.
		/// </summary>
		/// <param name="Result">Inventory 조작에서 얻은 EPC 를 문자열에서 HEX 데이터형 배열로 변환</param>
		/// <returns>
		/// AccessResult = 0, // Error.
		/// AccessResult = 1  // Success.
		/// </returns>
		public AccessResult InventoryOnce_Done(String Result)
		{
			// The variants without TagSelect call the TagSelect entry point with a null EPC; the
			// same pattern is used for Read, Write, Lock, UnLock, Permalock and TagKill below.
			return _AT_UHF_InventoryOnce_TagSelect_Done(Result, null);
		}

		/// <summary>
		/// EPC를 선택 한 경우 특정 EPC에 대한 Inventory
		/// </summary>
		/// <param name="Result">Inventory 조작에서 얻은 EPC 를 문자열에서 HEX 데이터형 배열로 변환</param>
		/// <param name="EPC">Inventory 조작에서 얻은 EPC값</param>
		/// <returns>
		/// AccessResult = 0, // Error.
		/// AccessResult = 1  // Success.
		/// </returns>
		public AccessResult InventoryOnce_TagSelect_Done(String Result, String EPC)
		{
			return _AT_UHF_InventoryOnce_TagSelect_Done(Result, EPC);
		}

		/// <summary>
		/// 패턴 필터를 지정한 Inventory 조작에 대한 처리 완료 응답에 대한 처리 EPC를 선택했을 경우 EPC도 응답됩니다.
		/// </summary>
		/// <param name="Result">Inventory 조작에서 얻은 EPC 를 문자열에서 HEX 데이터형 배열로 변환</param>
		/// <param name="MemBank_s">패턴 필터에 지정하는 메모리 뱅크</param>
		/// <param name="Offset_s">메모리 패턴 시작 비트(Pattern Start)</param>
		/// <param name="Pattern_s">
		/// 패턴 필터에 지정된 태그
		/// 지정된 비트 위치에서 패턴 값이 일치하는 태그가 존재하면 태그의 EPC가 전송됩니다.
		/// </param>
		/// <returns>
		/// AccessResult = 0, // Error.
		/// AccessResult = 1  // Success.
		/// </returns>
		public AccessResult InventoryOnce_BankSelect_Done(String Result,
			MEMBANK_CODE MemBank_s, uint Offset_s, String Pattern_s)
		{
			return _AT_UHF_InventoryOnce_BankSelect_Done(Result, (byte)MemBank_s, Offset_s, Pattern_s);
		}

		/// <summary>
		/// 리더 단일 Reserved, EPC, TID 또는 User 뱅크의 Read 처리 완료 응답에 대한 처리 EPC를 선택했을 경우 EPC도 응답됩니다.
		/// </summary>
		/// <param name="Result">Inventory 조작에서 얻은 EPC 를 문자열에서 HEX 데이터형 배열로 변환</param>
		/// <param name="MemBank">데이터를 기록하려는 뱅크(00: Reserved, 01: EPC, 10: TID, 11: User)</param>
		/// <param name="start">데이터를 기록하려는 WORD 단위의 시작 주소</param>
		/// <param name="length">읽은 WORD 단위의 길이</param>
		/// <returns>
		/// 읽은 데이터
		/// 데이터 영역에 데이터가 없다면  문자열 NULL 값이 리턴됩니다. 
		/// </returns>
		public AccessResult BankSelectRead_Done(String Result, MEMBANK_CODE MemBank,
			uint start, uint length)
		{
			// Same as the five-argument overload with a null access password.
			return BankSelectRead_Done(Result, MemBank, start, length, null);
		}

		/// <summary>
		/// 리더 단일 Reserved, EPC, TID 또는 User 뱅크의 Read 처리 완료 응답에 대한 처리 EPC를 선택했을 경우 EPC도 응답됩니다.
		/// </summary>
		/// <param name="Result">Inventory 조작에서 얻은 EPC 를 문자열에서 HEX 데이터형 배열로 변환</param>
		/// <param name="MemBank">데이터를 기록하려는 뱅크(00: Reserved, 01: EPC, 10: TID, 11: User)</param>
		/// <param name="start">데이터를 기록하려는 WORD 단위의 시작 주소</param>
		/// <param name="length">읽은 WORD 단위의 길이</param>
		/// <param name="AccessPWD">데이터를 기록하려는 태그의 Access Password</param>
		/// <returns>읽은 데이터</returns>
		public AccessResult BankSelectRead_Done(String Result, MEMBANK_CODE MemBank,
			uint start, uint length, String AccessPWD)
		{
			// Calls the TagSelect entry point with a null EPC.
			return _AT_UHF_BankSelectRead_TagSelect_Done(Result, (byte)MemBank, start, length, null, AccessPWD);
		}

		/// <summary>
		/// 리더 단일 Reserved, EPC, TID 또는 User 뱅크의 Read 처리 완료 응답에 대한 처리 EPC를 선택했을 경우 EPC도 응답됩니다.
		/// </summary>
		/// <param name="Result">Inventory 조작에서 얻은 EPC 를 문자열에서 HEX 데이터형 배열로 변환</param>
		/// <param name="MemBank">데이터를 기록하려는 뱅크(00: Reserved, 01: EPC, 10: TID, 11: User)</param>
		/// <param name="start">데이터를 기록하려는 WORD 단위의 시작 주소</param>
		/// <param name="length">읽은 WORD 단위의 길이</param>
		/// <param name="EPC">읽으려는 EPC 값</param>
		/// <returns>읽은 데이터</returns>
		public AccessResult BankSelectRead_TagSelect_Done(String Result, MEMBANK_CODE MemBank,
			uint start, uint length, String EPC)
		{
			return BankSelectRead_TagSelect_Done(Result, MemBank, start, length, EPC, null);
		}

		/// <summary>
		/// 리더 단일 Reserved, EPC, TID 또는 User 뱅크의 Read 처리 완료 응답에 대한 처리 EPC를 선택했을 경우 EPC도 응답됩니다.
		/// </summary>
		/// <param name="Result">Inventory 조작에서 얻은 EPC 를 문자열에서 HEX 데이터형 배열로 변환</param>
		/// <param name="MemBank">데이터를 기록하려는 뱅크(00: Reserved, 01: EPC, 10: TID, 11: User)</param>
		/// <param name="start">데이터를 기록하려는 WORD 단위의 시작 주소</param>
		/// <param name="length">읽은 WORD 단위의 길이</param>
		/// <param name="EPC">읽으려는 EPC 값</param>
		/// <param name="AccessPWD">데이터를 기록하려는 태그의 Access Password</param>
		/// <returns>읽은 데이터</returns>
		public AccessResult BankSelectRead_TagSelect_Done(String Result, MEMBANK_CODE MemBank,
			uint start, uint length, String EPC, String AccessPWD)
		{
			return _AT_UHF_BankSelectRead_TagSelect_Done(Result, (byte)MemBank, start, length, EPC, AccessPWD);
		}

		/// <summary>
		/// 태그의 Reserved, EPC, TID 또는 User 뱅크에 대한 Read, 패턴 필터 지정 처리 완료 응답에 대한 처리 EPC를 선택했을 경우 EPC도 응답됩니다.
		/// </summary>
		/// <param name="Result">Inventory 조작에서 얻은 EPC 를 문자열에서 HEX 데이터형 배열로 변환</param>
		/// <param name="MemBank">데이터를 기록하려는 뱅크(00: Reserved, 01: EPC, 10: TID, 11: User)</param>
		/// <param name="start">데이터를 기록하려는 WORD 단위의 시작 주소</param>
		/// <param name="length">읽은 WORD 단위의 길이</param>
		/// <param name="MemBank_s">패턴 필터에 지정하는 메모리 뱅크</param>
		/// <param name="Offset_s">메모리 패턴 시작 비트(Pattern Start)</param>
		/// <param name="Pattern_s">
		/// 패턴 필터에 지정된 태그 지정된 비트 위치에서 패턴 값이 일치하는 태그가 존재하면 데이터를 기록합니다.
		/// </param>
		/// <returns>읽은 데이터</returns>
		public AccessResult BankSelectRead_BankSelect_Done(String Result, MEMBANK_CODE MemBank,
			uint start, uint length, MEMBANK_CODE MemBank_s, uint Offset_s, String Pattern_s)
		{
			return BankSelectRead_BankSelect_Done(Result, MemBank, start, length, MemBank_s, Offset_s, Pattern_s, null);
		}

		/// <summary>
		/// 태그의 Reserved, EPC, TID 또는 User 뱅크에 대한 Read, 패턴 필터 지정 처리 완료 응답에 대한 처리 EPC를 선택했을 경우 EPC도 응답됩니다.
		/// </summary>
		/// <param name="Result">Inventory 조작에서 얻은 EPC 를 문자열에서 HEX 데이터형 배열로 변환</param>
		/// <param name="MemBank">데이터를 기록하려는 뱅크(00: Reserved, 01: EPC, 10: TID, 11: User)</param>
		/// <param name="start">데이터를 기록하려는 WORD 단위의 시작 주소</param>
		/// <param name="length">읽은 WORD 단위의 길이</param>
		/// <param name="MemBank_s">패턴 필터에 지정하는 메모리 뱅크</param>
		/// <param name="Offset_s">메모리 패턴 시작 비트(Pattern Start)</param>
		/// <param name="Pattern_s">
		/// 패턴 필터에 지정된 태그 지정된 비트 위치에서 패턴 값이 일치하는 태그가 존재하면 데이터를 기록합니다.
		/// </param>
		/// <param name="AccessPWD">데이터를 기록하려는 태그의 Access Password</param>
		/// <returns> 읽은 데이터</returns>
		public AccessResult BankSelectRead_BankSelect_Done(String Result, MEMBANK_CODE MemBank,
			uint start, uint length, MEMBANK_CODE MemBank_s, uint Offset_s, String Pattern_s, String AccessPWD)
		{
			return _AT_UHF_BankSelectRead_BankSelect_Done(Result, (byte)MemBank, start, length,
				 (byte)MemBank_s, Offset_s, Pattern_s, AccessPWD);
		}

		/// <summary>
		/// 리더 단일 Reserved, EPC, TID 또는 User 뱅크의 Write 처리 완료 응답에 대한 처리 EPC를 선택했을 경우 EPC도 응답됩니다.
		/// </summary>
		/// <param name="MemBank">데이터를 기록하려는 뱅크(00: Reserved, 01: EPC, 10: TID, 11: User)</param>
		/// <param name="start">데이터를 기록하려는 WORD 단위의 시작 주소</param>
		/// <param name="strWriteData">기록하려는 데이터</param>
		/// <returns>
		/// AccessResult = 0, // Error.
		/// AccessResult = 1  // Success.
		/// </returns>
		public AccessResult BankSelectWrite_Done(MEMBANK_CODE MemBank, uint start, String strWriteData)
		{
			// Both EPC and access password are passed as null.
			return _AT_UHF_BankSelectWrite_TagSelect_Done((byte)MemBank, start, strWriteData, null, null);
		}

		/// <summary>
		/// 리더 단일 Reserved, EPC, TID 또는 User 뱅크의 Write 처리 완료 응답에 대한 처리 EPC를 선택했을 경우 EPC도 응답됩니다.
		/// </summary>
		/// <param name="MemBank">데이터를 기록하려는 뱅크(00: Reserved, 01: EPC, 10: TID, 11: User)</param>
		/// <param name="start">데이터를 기록하려는 WORD 단위의 시작 주소</param>
		/// <param name="strWriteData">기록하려는 데이터</param>
		/// <param name="AccessPWD">데이터를 기록하려는 태그의 Access Password</param>
		/// <returns>
		/// AccessResult = 0, // Error.
		/// AccessResult = 1  // Success.
		/// </returns>
		public AccessResult BankSelectWrite_Done(MEMBANK_CODE MemBank, uint start, String strWriteData, String AccessPWD)
		{
			// Calls the TagSelect entry point with a null EPC.
			return _AT_UHF_BankSelectWrite_TagSelect_Done((byte)MemBank, start, strWriteData, null, AccessPWD);
		}

		/// <summary>
		/// EPC를 선택 할 경우 응답됩니다. 리더 단일 Reserved, EPC, TID 또는 User 뱅크의 Write 처리 완료 응답에 대한 처리입니다.
		/// </summary>
		/// <param name="MemBank">데이터를 기록하려는 뱅크(00: Reserved, 01: EPC, 10: TID, 11: User)</param>
		/// <param name="start">데이터를 기록하려는 WORD 단위의 시작 주소</param>
		/// <param name="strWriteData">기록하려는 데이터</param>
		/// <param name="EPC">기록하려는 EPC값</param>
		/// <returns>
		/// AccessResult = 0, // Error.
		/// AccessResult = 1  // Success.
		/// </returns>
		public AccessResult BankSelectWrite_TagSelect_Done(MEMBANK_CODE MemBank, uint start, String strWriteData, String EPC)
		{
			return _AT_UHF_BankSelectWrite_TagSelect_Done((byte)MemBank, start, strWriteData, EPC, null);
		}

		/// <summary>
		/// EPC를 선택 할 경우 응답됩니다. 리더 단일 Reserved, EPC, TID 또는 User 뱅크의 Write 처리 완료 응답에 대한 처리입니다.
		/// </summary>
		/// <param name="MemBank">데이터를 기록하려는 뱅크(00: Reserved, 01: EPC, 10: TID, 11: User)</param>
		/// <param name="start">데이터를 기록하려는 WORD 단위의 시작 주소</param>
		/// <param name="strWriteData">기록하려는 데이터</param>
		/// <param name="EPC">기록하려는 EPC값</param>
		/// <param name="AccessPWD">데이터를 기록하려는 태그의 Access Password</param>
		/// <returns>
		/// AccessResult = 0, // Error.
		/// AccessResult = 1  // Success.
		/// </returns>
		public AccessResult BankSelectWrite_TagSelect_Done(MEMBANK_CODE MemBank, uint start, String strWriteData, String EPC, String AccessPWD)
		{
			return _AT_UHF_BankSelectWrite_TagSelect_Done((byte)MemBank, start, strWriteData, EPC, AccessPWD);
		}

		/// <summary>
		/// 패턴에 의해 Reserved, EPC, TID 또는 User 뱅크의 Write 처리 완료 응답에 대한 처리입니다.
		/// </summary>
		/// <param name="MemBank">데이터를 기록하려는 뱅크(00: Reserved, 01: EPC, 10: TID, 11: User)</param>
		/// <param name="Start">데이터를 기록하려는 WORD 단위의 시작 주소</param>
		/// <param name="strWriteData">기록하려는 데이터</param>
		/// <param name="MemBank_s">패턴 필터에 지정하는 메모리 뱅크</param>
		/// <param name="Offset_s">메모리 패턴 시작 비트(Pattern Start)</param>
		/// <param name="Pattern_s">
		/// 패턴 필터에 지정된 태그 지정된 비트 위치에서 패턴 값이 일치하는 태그가 존재하면 데이터를 기록합니다.
		/// </param>
		/// <returns>
		/// AccessResult = 0, // Error.
		/// AccessResult = 1  // Success.
		/// </returns>
		public AccessResult BankSelectWrite_BankSelect_Done(MEMBANK_CODE MemBank, uint Start,
			String strWriteData, MEMBANK_CODE MemBank_s, uint Offset_s, String Pattern_s)
		{
			return _AT_UHF_BankSelectWrite_BankSelect_Done((byte)MemBank, Start, strWriteData, (byte)MemBank_s, Offset_s, Pattern_s, null);
		}

		/// <summary>
		/// 패턴에 의해 Reserved, EPC, TID 또는 User 뱅크의 Write 처리 완료 응답에 대한 처리입니다.
		/// </summary>
		/// <param name="MemBank">데이터를 기록하려는 뱅크(00: Reserved, 01: EPC, 10: TID, 11: User)</param>
		/// <param name="Start">데이터를 기록하려는 WORD 단위의 시작 주소</param>
		/// <param name="strWriteData">기록하려는 데이터</param>
		/// <param name="MemBank_s">패턴 필터에 지정하는 메모리 뱅크</param>
		/// <param name="Offset_s">메모리 패턴 시작 비트(Pattern Start)</param>
		/// <param name="Pattern_s">
		/// 패턴 필터에 지정된 태그 지정된 비트 위치에서 패턴 값이 일치하는 태그가 존재하면 데이터를 기록합니다.
		/// </param>
		/// <param name="AccessPWD">데이터를 기록하려는 태그의 Access Password</param>
		/// <returns>
		/// AccessResult = 0, // Error.
		/// AccessResult = 1  // Success.
		/// </returns>
		public AccessResult BankSelectWrite_BankSelect_Done(MEMBANK_CODE MemBank, uint Start,
			String strWriteData, MEMBANK_CODE MemBank_s, uint Offset_s, String Pattern_s, String AccessPWD)
		{
			return _AT_UHF_BankSelectWrite_BankSelect_Done((byte)MemBank, Start, strWriteData, (byte)MemBank_s, Offset_s, Pattern_s, AccessPWD);
		}

		/// <summary>
		/// 태그 Lock 처리 완료 응답에 대한 처리입니다.
		/// </summary>
		/// <param name="kill_pwd">태그의 Kill Password 영역</param>
		/// <param name="access_pwd">태그의 Access Password 영역</param>
		/// <param name="epc">태그의 EPC 영역</param>
		/// <param name="tid">태그의 TID 영역</param>
		/// <param name="user">태그의 User 영역</param>
		/// <param name="AccessPWD">현재 접근하려는 태그의 Access Password</param>
		/// <returns>
		/// AccessResult = 0, // Error.
		/// AccessResult = 1  // Success.
		/// </returns>
		public AccessResult Lock_Done(bool kill_pwd, bool access_pwd,
			bool epc, bool tid, bool user, string AccessPWD)
		{
			// Calls the TagSelect entry point with a null EPC.
			return _AT_UHF_Lock_TagSelect_Done(kill_pwd, access_pwd, epc, tid, user, AccessPWD, null);
		}

		/// <summary>
		/// EPC를 선택 할 경우 응답됩니다. 태그 Lock 처리 완료 응답에 대한 처리입니다.
		/// </summary>
		/// <param name="kill_pwd">태그의 Kill Password 영역</param>
		/// <param name="access_pwd">태그의 Access Password 영역</param>
		/// <param name="epc">태그의 EPC 영역</param>
		/// <param name="tid">태그의 TID 영역</param>
		/// <param name="user">태그의 User 영역</param>
		/// <param name="AccessPWD">현재 접근하려는 태그의 Access Password</param>
		/// <param name="EPC">락 할 EPC영역</param>
		/// <returns>
		/// AccessResult = 0, // Error.
		/// AccessResult = 1  // Success.
		/// </returns>
		public AccessResult Lock_TagSelect_Done(bool kill_pwd, bool access_pwd,
			bool epc, bool tid, bool user, string AccessPWD, string EPC)
		{
			return _AT_UHF_Lock_TagSelect_Done(kill_pwd, access_pwd, epc, tid, user, AccessPWD, EPC);
		}

		/// <summary>
		/// 패턴에 의해 태그 Lock의 처리 완료 응답에 대한 처리입니다.
		/// </summary>
		/// <param name="kill_pwd">태그의 Kill Password 영역</param>
		/// <param name="access_pwd">태그의 Access Password 영역</param>
		/// <param name="epc">태그의 EPC 영역</param>
		/// <param name="tid">태그의 TID 영역</param>
		/// <param name="user">태그의 User 영역</param>
		/// <param name="AccessPWD">현재 접근하려는 태그의 Access Password</param>
		/// <param name="MemBank_s">패턴 필터에 지정하는 메모리 뱅크</param>
		/// <param name="Offset_s">메모리 패턴 시작 비트(Pattern Start)</param>
		/// <param name="Pattern_s">
		/// 패턴 필터에 지정된 태그 지정된 비트 위치에서 패턴 값이 일치하는 태그가 존재하면 데이터를 기록합니다.
		/// </param>
		/// <returns>
		/// AccessResult = 0, // Error.
		/// AccessResult = 1  // Success.
		/// </returns>
		public AccessResult Lock_BankSelect_Done(bool kill_pwd, bool access_pwd,
			bool epc, bool tid, bool user, string AccessPWD, MEMBANK_CODE MemBank_s,
			uint Offset_s, string Pattern_s)
		{
			return _AT_UHF_Lock_BankSelect_Done(kill_pwd, access_pwd, epc, tid, user, AccessPWD,
				(byte)MemBank_s, Offset_s, Pattern_s);
		}

		/// <summary>
		/// 태그 UnLock의 처리 완료 응답에 대한 처리입니다.
		/// </summary>
		/// <param name="kill_pwd">태그의 Kill Password 영역</param>
		/// <param name="access_pwd">태그의 Access Password 영역</param>
		/// <param name="epc">태그의 EPC 영역</param>
		/// <param name="tid">태그의 TID 영역</param>
		/// <param name="user">태그의 User 영역</param>
		/// <param name="AccessPWD">현재 접근하려는 태그의 Access Password</param>
		/// <returns>
		/// AccessResult = 0, // Error.
		/// AccessResult = 1  // Success.
		/// </returns>
		public AccessResult UnLock_Done(bool kill_pwd, bool access_pwd,
			bool epc, bool tid, bool user, string AccessPWD)
		{
			// Calls the TagSelect entry point with a null EPC.
			return _AT_UHF_UnLock_TagSelect_Done(kill_pwd, access_pwd, epc, tid, user, AccessPWD, null);
		}

		/// <summary>
		/// EPC를 선택 할 경우 응답됩니다. 태그 UnLock 처리 완료 응답에 대한 처리입니다.
		/// </summary>
		/// <param name="kill_pwd">태그의 Kill Password 영역</param>
		/// <param name="access_pwd">태그의 Access Password 영역</param>
		/// <param name="epc">태그의 EPC 영역</param>
		/// <param name="tid">태그의 TID 영역</param>
		/// <param name="user">태그의 User 영역</param>
		/// <param name="AccessPWD">현재 접근하려는 태그의 Access Password</param>
		/// <param name="EPC">언락 할 EPC영역</param>
		/// <returns>
		/// AccessResult = 0, // Error.
		/// AccessResult = 1  // Success.
		/// </returns>
		public AccessResult UnLock_TagSelect_Done(bool kill_pwd, bool access_pwd,
			bool epc, bool tid, bool user, string AccessPWD, string EPC)
		{
			return _AT_UHF_UnLock_TagSelect_Done(kill_pwd, access_pwd, epc, tid, user, AccessPWD, EPC);
		}

		/// <summary>
		/// 패턴에 의해태그 UnLock 처리 완료 응답에 대한 처리입니다.
		/// </summary>
		/// <param name="kill_pwd">태그의 Kill Password 영역</param>
		/// <param name="access_pwd">태그의 Access Password 영역</param>
		/// <param name="epc">태그의 EPC 영역</param>
		/// <param name="tid">태그의 TID 영역</param>
		/// <param name="user">태그의 User 영역</param>
		/// <param name="AccessPWD">현재 접근하려는 태그의 Access Password</param>
		/// <param name="MemBank_s">패턴 필터에 지정하는 메모리 뱅크</param>
		/// <param name="Offset_s">메모리 패턴 시작 비트(Pattern Start)</param>
		/// <param name="Pattern_s">
		/// 패턴 필터에 지정된 태그 지정된 비트 위치에서 패턴 값이 일치하는 태그가 존재하면 데이터를 기록합니다.
		/// </param>
		/// <returns>
		/// AccessResult = 0, // Error.
		/// AccessResult = 1  // Success.
		/// </returns>
		public AccessResult UnLock_BankSelect_Done(bool kill_pwd, bool access_pwd,
			bool epc, bool tid, bool user, string AccessPWD, MEMBANK_CODE MemBank_s,
			uint Offset_s, string Pattern_s)
		{
			return _AT_UHF_UnLock_BankSelect_Done(kill_pwd, access_pwd, epc, tid, user, AccessPWD,
				(byte)MemBank_s, Offset_s, Pattern_s);
		}

		/// <summary>
		/// 태그의 Permalock 처리 완료 응답에 대한 처리입니다.
		/// </summary>
		/// <param name="ActionField">유저 Permalock에 지정된 값 유저 Banner의 Permalock 상태</param>
		/// <param name="Secured">Password 영역 Secured 설정 값</param>
		/// <param name="AccessPWD">현재 접근하려는 태그의 Access Password</param>
		/// <returns>
		/// AccessResult = 0, // Error.
		/// AccessResult = 1  // Success.
		/// </returns>
		public AccessResult Permalock_Done(ActField ActionField, bool Secured,
			string AccessPWD)
		{
			// Calls the TagSelect entry point with a null EPC.
			return _AT_UHF_Permalock_TagSelect_Done((byte)ActionField, Secured,
				AccessPWD, null);
		}

		/// <summary>
		/// 태그의 Permalock 처리 완료 응답에 대한 처리입니다.
		/// </summary>
		/// <param name="ActionField">유저 Permalock에 지정된 값 유저 Banner의 Permalock 상태</param>
		/// <param name="Secured">Password 영역 Secured 설정 값</param>
		/// <param name="AccessPWD">현재 접근하려는 태그의 Access Password</param>
		/// <param name="EPC">Permalock을 진행할 EPC 영역</param>
		/// <returns>
		/// AccessResult = 0, // Error.
		/// AccessResult = 1  // Success.
		/// </returns>
		public AccessResult Permalock_TagSelect_Done(ActField ActionField, bool Secured,
			string AccessPWD, string EPC)
		{
			return _AT_UHF_Permalock_TagSelect_Done((byte)ActionField, Secured,
			AccessPWD, EPC);
		}

		/// <summary>
		/// 패턴에 의한 태그의 Permalock 처리 완료 응답에 대한 처리입니다.
		/// </summary>
		/// <param name="ActionField">유저 Permalock에 지정된 값 유저 Banner의 Permalock 상태</param>
		/// <param name="Secured">Password 영역 Secured 설정 값</param>
		/// <param name="AccessPWD">현재 접근하려는 태그의 Access Password</param>
		/// <param name="MemBank_s">패턴 필터에 지정하는 메모리 뱅크</param>
		/// <param name="Offset_s">메모리 패턴 시작 비트(Pattern Start)</param>
		/// <param name="Pattern_s">
		/// 패턴 필터에 지정된 태그 지정된 비트 위치에서 패턴 값이 일치하는 태그가 존재하면 데이터를 기록합니다.
		/// </param>
		/// <returns>
		/// AccessResult = 0, // Error.
		/// AccessResult = 1  // Success.
		/// </returns>
		public AccessResult Permalock_BankSelect_Done(ActField ActionField, bool Secured,
			string AccessPWD, MEMBANK_CODE MemBank_s, uint Offset_s, string Pattern_s)
		{
			return _AT_UHF_Permalock_BankSelect_Done((byte)ActionField, Secured,
				AccessPWD, (byte)MemBank_s, Offset_s, Pattern_s);
		}

		/// <summary>
		/// 리더 단입 태그 Kill의 처리 완료에 대한 처리입니다.
		/// </summary>
		/// <param name="KillPassword">자체 파괴에 필요한 패스워드</param>
		/// <returns>
		/// AccessResult = 0, // Error.
		/// AccessResult = 1  // Success.
		/// </returns>
		public AccessResult TagKill_Done(string KillPassword)
		{
			// Calls the TagSelect entry point with a null EPC.
			return _AT_UHF_TagKill_TagSelect_Done(KillPassword, null);
		}

		/// <summary>
		/// 리더 단입 태그 Kill의 처리 완료에 대한 처리입니다.
		/// </summary>
		/// <param name="KillPassword">자체 파괴에 필요한 패스워드</param>
		/// <param name="EPC">자체 파괴 할 태그의 EPC값</param>
		/// <returns>
		/// AccessResult = 0, // Error.
		/// AccessResult = 1  // Success.
		/// </returns>
		public AccessResult TagKill_TagSelect_Done(string KillPassword, string EPC)
		{
			return _AT_UHF_TagKill_TagSelect_Done(KillPassword, EPC);
		}

		/// <summary>
		/// 패턴에 의한 리더 단입 태그 Kill의 처리 완료에 대한 처리입니다.
		/// </summary>
		/// <param name="Kill_PWD">자체 파괴에 필요한 패스워드</param>
		/// <param name="MemBank_s">패턴 필터에 지정하는 메모리 뱅크</param>
		/// <param name="Offset_s">메모리 패턴 시작 비트(Pattern Start)</param>
		/// <param name="Pattern_s">
		/// 패턴 필터에 지정된 태그 지정된 비트 위치에서 패턴 값이 일치하는 태그가 존재하면 데이터를 기록합니다.
		/// </param>
		/// <returns>
		/// AccessResult = 0, // Error.
		/// AccessResult = 1  // Success.
		/// </returns>
		public AccessResult TagKill_BankSelect_Done(String Kill_PWD,
			 MEMBANK_CODE MemBank_s, uint Offset_s, String Pattern_s)
		{
			// Arguments are matched by position to the native parameters, and the last one is
			// always null.
			return _AT_UHF_TagKill_BankSelect_Done(Kill_PWD,
				(byte)MemBank_s, Offset_s, Pattern_s, null);
		}

		public string GET_LAST_ERROR()
		{
			IntPtr result = _AT_UHF_GET_LAST_ERROR();
			// The returned pointer is read as a '\0'-terminated UTF-16 string and is not freed
			// here.
			return Marshal.PtrToStringUni(result);
		}

		/// <summary>
		/// Result is an output buffer. The caller must pass a '\0'-filled string long enough for
		/// the EPC, as ReadMemoryData does with 1024 characters.
		/// </summary>
		public void GET_EPC(string Result)
		{
			_AT_UHF_GET_EPC(Result);
		}

		internal class UHFMsgWnd : Microsoft.WindowsCE.Forms.MessageWindow
		{
			/// <summary>
			/// Back-reference used to route each message to the host's private handlers.
			/// </summary>
			CUHFHost _uhf;
			public UHFMsgWnd(CUHFHost uhf)
			{
				_uhf = uhf;
			}

			/// <summary>
			/// Window messages are dispatched on the thread that created this window, so every
			/// IUHFHost callback also runs on that thread.
			/// </summary>
			protected override void WndProc(ref Microsoft.WindowsCE.Forms.Message m)
			{
				switch (m.Msg)
				{
					case WM_UHF_GET_MEMORY_DATA:
						// wParam selects the handler: 4 is an access EPC, while 0 and 5 both go to
						// ReadMemoryData, which separates them again. Any other value only reaches
						// the base procedure.
						if (m.WParam.ToInt32() == 4)
						{
							_uhf.ReadEPC(m);
							break;
						} else
                            if (m.WParam.ToInt32() == 0)
						{
							_uhf.ReadMemoryData(m);
						} else
                            if (m.WParam.ToInt32() == 5)
						{
							_uhf.ReadMemoryData(m);
						} 
						break;
					case WM_UHF_GET_REPLY:
						_uhf.ReadReply(m);
						break;
				}

				// Every message, handled or not, still goes to the base window procedure.
				base.WndProc(ref m);
			}
		}
	}


}
