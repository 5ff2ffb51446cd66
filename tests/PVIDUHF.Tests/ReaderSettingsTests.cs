/*
 * Checks CUHFHost's settings calls against the reader: values set come back through
 * GET_ControlValue, SET_Default restores the defaults, and bad values or calls on a closed or
 * powered-off reader are refused with the error in GET_LAST_ERROR. The assembly attribute turns
 * off parallel runs for every test class here, since they share the process-wide tag variable and
 * the reader's open state.
 */
using BELROVIO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PVIDUHF.Tests
{
	public class ReaderSettingsTests
	{
		private static CUHFHost OpenReader()
		{
			CUHFHost uhf = new CUHFHost();
			// Open returns false while the reader is powered off, as the last test shows, so it is
			// powered up first.
			uhf.PowerOnInit();
			Assert.True(uhf.Open());
			return uhf;
		}

		[Fact]
		public void Connecting_opens_reports_versions_and_closes()
		{
			CUHFHost uhf = OpenReader();
			Assert.True(uhf.IsOpen());
			Assert.Equal("1.2.0.4", uhf.LibVersion);
			Assert.Equal("1.3.3.3", uhf.FirmwareVersion);
			uhf.Close();
			Assert.False(uhf.IsOpen());
		}

		[Fact]
		public void Settings_come_back_through_every_letter_of_GET_ControlValue_and_SET_Default_restores_them()
		{
			CUHFHost uhf = OpenReader();
			CUHFHost.CH_STATE channels = new CUHFHost.CH_STATE();
			channels.CH2 = channels.CH9 = true;
			Assert.True(uhf.SET_PowerControl(250));
			Assert.True(uhf.SET_QValue(8));
			Assert.True(uhf.SET_TimeOut(120));
			Assert.True(uhf.SET_ContinueModeONOff(true));
			Assert.True(uhf.AT_UHF_SET_Hopping(HOPPING_CODE.KOREA_KCCh));
			Assert.True(uhf.SET_BuzzerOnOff(false));
			Assert.True(uhf.SET_Session(2));
			Assert.True(uhf.SET_LBT_CHState(channels));
			Assert.True(uhf.SET_CHNumber(49));
			Assert.True(uhf.SET_LBT_Time(7));
			Assert.True(uhf.SET_HoppingONOFF(false));

			CUHFHost.CONTROL_VALUE ctrl = uhf.GET_ControlValue();
			Assert.Equal("1.3.3.3", ctrl.Version);
			Assert.Equal(250, ctrl.Power);
			Assert.Equal(8, ctrl.Qvalue);
			Assert.Equal(120, ctrl.Timeout);
			// Only SET_TimeOut was called, so ScanTime follows the timeout.
			Assert.Equal(120, ctrl.ScanTime);
			Assert.True(ctrl.ContinueMode);
			Assert.Equal(HOPPING_CODE.KOREA_KCCh, ctrl.Hopping);
			Assert.False(ctrl.Buzzer);
			Assert.Equal(2, ctrl.SessionValue);
			Assert.Equal(channels, ctrl.ChState);
			Assert.Equal(49, ctrl.CHNumber);
			Assert.Equal(7, ctrl.LBT_Time);
			Assert.False(ctrl.HoppingOn);

			Assert.True(uhf.SET_Default());
			ctrl = uhf.GET_ControlValue();
			// After SET_Default, Q is 5 again, hopping is on and the hopping code is KOREA_FHSS.
			Assert.Equal(5, ctrl.Qvalue);
			Assert.Equal(HOPPING_CODE.KOREA_FHSS, ctrl.Hopping);
			Assert.True(ctrl.HoppingOn);
		}

		[Fact]
		public void CUHFHost_refuses_a_session_above_3_and_channels_1_9_10_under_JAPAN_LBT()
		{
			CUHFHost uhf = OpenReader();
			Assert.False(uhf.SET_Session(4));
			// The refused session leaves the value at 0.
			Assert.Equal(0, uhf.GET_ControlValue().SessionValue);

			Assert.True(uhf.AT_UHF_SET_Hopping(HOPPING_CODE.JAPAN_LBT));
			CUHFHost.CH_STATE ch1 = new CUHFHost.CH_STATE(), ch9 = ch1, ch10 = ch1, ch2 = ch1;
			ch1.CH1 = true;
			ch9.CH9 = true;
			ch10.CH10 = true;
			ch2.CH2 = true;
			// Under JAPAN_LBT, a set with channel 1, 9 or 10 is refused; one with channel 2 alone
			// is taken.
			Assert.False(uhf.SET_LBT_CHState(ch1));
			Assert.False(uhf.SET_LBT_CHState(ch9));
			Assert.False(uhf.SET_LBT_CHState(ch10));
			Assert.True(uhf.SET_LBT_CHState(ch2));
			Assert.Equal(ch2, uhf.GET_ControlValue().ChState);
		}

		[Fact]
		public void Reader_refuses_a_Q_above_8_settings_while_closed_and_opening_while_powered_off()
		{
			CUHFHost uhf = OpenReader();
			Assert.False(uhf.SET_QValue(9));
			Assert.Equal("INVALID_PARAMETER", uhf.GET_LAST_ERROR());
			// A refused Q leaves the value at its default of 5.
			Assert.Equal(5, uhf.GET_ControlValue().Qvalue);

			uhf.Close();
			Assert.False(uhf.SET_QValue(3));
			Assert.Equal("NOT_OPENED", uhf.GET_LAST_ERROR());

			// Powering off makes Open fail; powering on lets it open again.
			uhf.PowerOFF();
			Assert.False(uhf.Open());
			Assert.False(uhf.IsOpen());
			uhf.PowerON();
			Assert.True(uhf.Open());
		}
	}
}
