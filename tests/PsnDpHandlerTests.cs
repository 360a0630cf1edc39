/*
 * Writes a tab-separated printers file into a fresh temporary directory and checks that
 * GetDpPrinters, with the flag set, returns alice's own printer plus others' shared ones.
 */
using System;
using System.IO;
using jp.dradevio.BT.PSN.PSRcvr;
using Xunit;

public class PsnDpHandlerTests
{
	[Fact]
	public void ListsOwnAndSharedPrinters()
	{
		string dir = Directory.CreateTempSubdirectory().FullName;
		File.WriteAllText(Path.Combine(dir, "printers"), "lp1\t10.0.0.1\tC1\tbob\t1\nlp2\t10.0.0.2\tC2\talice\t0\nlp3\t10.0.0.3\tC3\tcarol\t0\n");

		DpPrinterInfo[] found = PsnDpHandler.GetDpPrinters(dir, "alice", true);

		// lp3 is excluded because carol owns it with shared 0, and the 1/0 column comes back as
		// True/False.
		Assert.Equal(new[] { "lp1 10.0.0.1 C1 bob True", "lp2 10.0.0.2 C2 alice False" },
			Array.ConvertAll(found, p => $"{p.devicename} {p.printeraddress} {p.productname} {p.username} {p.shared}"));
	}
}
