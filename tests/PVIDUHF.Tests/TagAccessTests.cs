/*
 * Checks tag access through CUHFHost: each test puts tags in the field with Field.Open, issues
 * calls and compares the ordered callbacks that Host collects. Most calls answer later through
 * GetReply, GetMemoryData or GetAccessEPC, reached by pumping the message loop in Host.Await; the
 * _Done calls return an AccessResult at once and fill a result string.
 */
using BELROVIO;
using Xunit;

namespace PVIDUHF.Tests
{
	// Each test has tags of its own: what a call changes on a tag holds for the rest of the run.
	public class TagAccessTests
	{
		[Fact]
		public void Inventory_answers_every_tag_one_tag_or_the_selected_tag()
		{
			const string A = "E20000000000000000000A01", B = "E20000000000000000000A02";
			Host host = new Host();
			CUHFHost uhf = Field.Open(host, Field.Tag(A), Field.Tag(B));
			uhf.ReadUID(UIDREAD_CODE.EPC_GEN2_MULTI_TAG);
			// Multi-tag inventory answers every EPC in the tag file's order, one-tag only the
			// first, and the select form only the given EPC.
			Assert.Equal(new[] { "reply:" + A, "reply:" + B }, host.Await(2));
			uhf.ReadUID(UIDREAD_CODE.EPC_GEN2_ONE_TAG);
			Assert.Equal(new[] { "reply:" + A }, host.Await(1));
			uhf.ReadUID_TagSelect(UIDREAD_CODE.EPC_GEN2_ONE_TAG_SELECT, B);
			Assert.Equal(new[] { "reply:" + B }, host.Await(1));
		}

		[Fact]
		public void Read_answers_the_words_of_the_first_tag_or_of_the_tag_that_holds_the_pattern()
		{
			const string A = "E20000000000000000000B01", B = "E20000000000000000000B02";
			Host host = new Host();
			CUHFHost uhf = Field.Open(host, Field.Tag(A), Field.Tag(B, user: "AAAABBBB"));
			uhf.BankSelectRead(MEMBANK_CODE.BANK_USER, 1, 2);
			// Words 1 and 2 of the first tag's user bank 0001 0002 0003 0004.
			Assert.Equal(new[] { "data:00020003" }, host.Await(1));
			// the EPC's last word, 0B02, stands at bit 112 of the EPC bank (after CRC, PC and five words)
			Assert.True(uhf.BankSelectRead_BankSelect(MEMBANK_CODE.BANK_USER, 0, 2, false, MEMBANK_CODE.BANK_EPC, 112, "0B02"));
			Assert.Equal(new[] { "data:AAAABBBB" }, host.Await(1));
		}

		[Fact]
		public void Write_changes_the_words_that_a_read_then_answers()
		{
			Host host = new Host();
			CUHFHost uhf = Field.Open(host, Field.Tag("E20000000000000000000C01"));
			Assert.True(uhf.BankSelectWrite(MEMBANK_CODE.BANK_USER, 1, "BEEF"));
			uhf.BankSelectRead(MEMBANK_CODE.BANK_USER, 0, 3);
			// Word 1 of 0001 0002 0003 becomes BEEF; the write's OK comes before the read's data.
			Assert.Equal(new[] { "reply:OK", "data:0001BEEF0003" }, host.Await(2));
		}

		[Fact]
		public void A_locked_area_is_written_only_with_the_access_password()
		{
			Host host = new Host();
			CUHFHost uhf = Field.Open(host, Field.Tag("E20000000000000000000D01", access: "22222222"));
			Assert.True(uhf.Lock(false, false, false, false, true, "22222222"));
			uhf.BankSelectWrite(MEMBANK_CODE.BANK_USER, 0, "1234");
			uhf.BankSelectWrite(MEMBANK_CODE.BANK_USER, 0, "1234", "22222222");
			uhf.BankSelectRead(MEMBANK_CODE.BANK_USER, 0, 1);
			// The lock answers OK; the write without the password is refused, the one with it goes
			// through, and the read shows the new word 0.
			Assert.Equal(new[] { "reply:OK", "reply:ACCESS_ERROR", "reply:OK", "data:1234" }, host.Await(4));
		}

		[Fact]
		public void Kill_with_the_kill_password_takes_the_tag_out_of_the_field()
		{
			const string A = "E20000000000000000000E01", B = "E20000000000000000000E02";
			Host host = new Host();
			CUHFHost uhf = Field.Open(host, Field.Tag(A, kill: "11111111"), Field.Tag(B));
			uhf.TagKill("12345678");
			uhf.TagKill_TagSelect("00000000", B);
			uhf.TagKill("11111111");
			uhf.ReadUID(UIDREAD_CODE.EPC_GEN2_MULTI_TAG);
			// A wrong password and the selected kill of B are both refused; the right kill
			// password removes the first tag, so inventory then answers only B.
			Assert.Equal(new[] { "reply:ACCESS_ERROR", "reply:ACCESS_ERROR", "reply:OK", "reply:" + B }, host.Await(4));
		}

		[Fact]
		public void Permalock_makes_the_lock_permanent()
		{
			Host host = new Host();
			CUHFHost uhf = Field.Open(host, Field.Tag("E20000000000000000000F01", access: "33333333"));
			uhf.Permalock(ActField.USER, true, "33333333");
			uhf.UnLock(false, false, false, false, true, "33333333");
			uhf.BankSelectWrite(MEMBANK_CODE.BANK_USER, 0, "1234", "33333333");
			// After the permalock, neither the unlock nor a write with the access password goes
			// through.
			Assert.Equal(new[] { "reply:OK", "reply:ACCESS_ERROR", "reply:ACCESS_ERROR" }, host.Await(3));
		}

		[Fact]
		public void Report_mode_ACCESS_EPC_hands_the_reached_tag_first()
		{
			const string A = "E20000000000000000001001", B = "E20000000000000000001002";
			Host host = new Host();
			CUHFHost uhf = Field.Open(host, Field.Tag(A), Field.Tag(B, user: "AAAA"));
			uhf.SET_ReportMode(ReportMode.ACCESS_EPC, true);
			uhf.BankSelectRead_TagSelect(MEMBANK_CODE.BANK_USER, 0, 1, B);
			string[] events = host.Await(2);
			// The mode is turned off before the assertion, so a failing check does not leave it on
			// for later calls.
			uhf.SET_ReportMode(ReportMode.ACCESS_EPC, false);
			Assert.Equal(new[] { "epc:" + B, "data:AAAA" }, events);
		}

		[Fact]
		public void Errors_come_back_as_replies_never_as_data()
		{
			Host host = new Host();
			CUHFHost uhf = Field.Open(host);
			uhf.ReadUID(UIDREAD_CODE.EPC_GEN2_ONE_TAG);
			Assert.Equal(new[] { "reply:NOT_DETECT" }, host.Await(1));
			uhf = Field.Open(host, Field.Tag("E20000000000000000001101"));
			uhf.BankSelectRead(MEMBANK_CODE.BANK_USER, 3, 2);
			// Two words from word 3 run past the four-word user bank, and the error comes as a
			// reply with no data.
			Assert.Equal(new[] { "reply:INVALID_PARAMETER" }, host.Await(1));
		}

		[Fact]
		public void Done_calls_answer_at_once_or_refuse_a_missing_tag_a_wrong_password_a_wrong_range_a_closed_reader()
		{
			const string A = "E20000000000000000001201";
			CUHFHost uhf = Field.Open(new Host(), Field.Tag(A, access: "44444444"));
			// The Done calls write their answer into this string of 64 NULs; TrimEnd cuts the
			// unused NULs after it.
			string result = new string('\0', 64);
			// Finds the tag whose EPC bank holds 1201 at bit 112 and writes its EPC.
			Assert.Equal(AccessResult.OK, uhf.InventoryOnce_BankSelect_Done(result, MEMBANK_CODE.BANK_EPC, 112, "1201"));
			Assert.Equal(A, result.TrimEnd('\0'));
			Assert.Equal(AccessResult.NOT_DETECT, uhf.BankSelectRead_TagSelect_Done(result, MEMBANK_CODE.BANK_USER, 0, 1, "E20000000000000000009999"));
			Assert.Equal(AccessResult.ACCESS_ERROR, uhf.Lock_Done(false, false, false, false, true, "00000000"));
			Assert.Equal(AccessResult.INVALID_PARAMETER, uhf.BankSelectRead_Done(result, MEMBANK_CODE.BANK_USER, 3, 2));
			uhf.Close();
			Assert.Equal(AccessResult.NOT_OPENED, uhf.InventoryOnce_Done(result));
		}
	}
}
