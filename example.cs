/*
 * Prints each printer GetDpPrinters returns for the three command-line arguments, one
 * tab-separated line apiece.
 */
#:project src/PsnDpHandler.csproj
using jp.dradevio.BT.PSN.PSRcvr;

foreach (DpPrinterInfo p in PsnDpHandler.GetDpPrinters(args[0], args[1], bool.Parse(args[2])))
	Console.WriteLine($"{p.devicename}\t{p.printeraddress}\t{p.productname}\t{p.username}\t{p.shared}");
