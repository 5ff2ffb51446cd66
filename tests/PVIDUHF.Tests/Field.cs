using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using BELROVIO;
using Xunit;

namespace PVIDUHF.Tests
{
	// Puts tags in the reader stand-in's field (a tag file of the test's own) and pumps the WinForms message loop
	// that carries the reader's answers.
	internal static class Field
	{
		/// <summary>
		/// The path goes in a process-wide environment variable, so tests that use it cannot run in
		/// parallel.
		/// </summary>
		public static void Put(params string[] tags)
		{
			string path = Path.GetTempFileName();
			File.WriteAllLines(path, tags);
			// This must be set before the reader is opened.
			Environment.SetEnvironmentVariable("AT_UHF_TAGS", path);
		}

		public static CUHFHost Open(IUHFHost host, params string[] tags)
		{
			Put(tags);
			CUHFHost uhf = new CUHFHost(host);
			// PowerOnInit comes before Open; while powered off, Open fails.
			uhf.PowerOnInit();
			Assert.True(uhf.Open());
			return uhf;
		}

		// a tag line: reserved bank (kill, access password), EPC bank (CRC, PC of 6 words, EPC), TID, user bank
		public static string Tag(string epc, string kill = "00000000", string access = "00000000", string user = "0001000200030004")
		{
			// Spaces separate the banks. The 16 hex digits of kill and access are 4 words, and the
			// 24-digit EPC is the 6 words the PC gives.
			return kill + access + " 00003000" + epc + " E2801100 " + user;
		}

		public static void PumpUntil(Func<bool> done)
		{
			// Capped at 5 seconds, so a missing answer fails the assertion instead of hanging.
			DateTime end = DateTime.Now.AddSeconds(5);
			while (!done() && DateTime.Now < end)
			{
				Application.DoEvents();
				Thread.Sleep(1);
			}
			// Keeps pumping after done, so events beyond the expected count also arrive and show
			// up in the result.
			for (int i = 0; i < 20; i++)
			{
				Application.DoEvents();
				Thread.Sleep(1);
			}
		}
	}

	// an IUHFHost that lists what the reader hands it, in order
	internal class Host : IUHFHost
	{
		public readonly List<string> Events = new List<string>();

		public void GetReply(string Reply) { Events.Add("reply:" + Reply); }
		public void GetMemoryData(string MemoryData) { Events.Add("data:" + MemoryData); }
		public void GetAccessEPC(string EPC) { Events.Add("epc:" + EPC); }

		/// <summary>
		/// Returns whatever arrived, which may be fewer or more than count, and clears the list for
		/// the next call.
		/// </summary>
		public string[] Await(int count)
		{
			Field.PumpUntil(delegate { return Events.Count >= count; });
			string[] events = Events.ToArray();
			Events.Clear();
			return events;
		}
	}
}
