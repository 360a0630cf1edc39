using System;
using System.Runtime.InteropServices;
using System.Collections;
using System.Text;

namespace jp.dradevio.BT.PSN.PSRcvr
{
	public class PsnDpHandler
	{
		/// <summary>
		/// Native lookup: it is called repeatedly, and its return value is passed back as the index
		/// for the next call.
		/// </summary>
		[DllImport("KMPSNDP.DLL",CharSet=CharSet.Ansi)]
		protected static extern int BdcGetDpPrinter(int index, [MarshalAs(UnmanagedType.LPStr)]StringBuilder devicename, [MarshalAs(UnmanagedType.LPStr)]StringBuilder printeraddress, [MarshalAs(UnmanagedType.LPStr)]StringBuilder productname, [MarshalAs(UnmanagedType.LPStr)]StringBuilder username, [MarshalAs(UnmanagedType.Bool)]ref bool shared, [MarshalAs(UnmanagedType.LPStr)]string dirpath);

		public static DpPrinterInfo[] GetDpPrinters(string dir, string username, bool bshared)
		{
			ArrayList printerinfos = new ArrayList();

			// These 256-capacity buffers are reused on every call, so each record's text is copied
			// out with ToString before the next lookup.
			StringBuilder devicename = new StringBuilder(256);
			StringBuilder printeraddress = new StringBuilder(256);
			StringBuilder productname = new StringBuilder(256);
			StringBuilder username_rt = new StringBuilder(256);
			bool shared;

			int index = 0;

			while(true){
				// The shared flag and username buffer are restored each pass because the native
				// call can write back into both.
				shared = bshared;
				username_rt.Remove(0, username_rt.Length);
				username_rt.Insert(0, username);
				try{
					index = BdcGetDpPrinter(index, devicename, printeraddress, productname, username_rt, ref shared, dir);
				}catch(Exception){
					// Any exception, such as the DLL failing to load, ends the scan and returns
					// the printers gathered so far, possibly none.
					return (DpPrinterInfo[])printerinfos.ToArray(typeof(DpPrinterInfo));
				}
				// A zero or negative index ends the scan, and that call's buffer contents are
				// dropped.
				if(index <= 0)	break;

				DpPrinterInfo pi = new DpPrinterInfo();
				pi.devicename = devicename.ToString();
				pi.printeraddress = printeraddress.ToString();
				pi.productname = productname.ToString();
				pi.username = username_rt.ToString();
				pi.shared = shared;
				printerinfos.Add(pi);
			}

			return (DpPrinterInfo[])printerinfos.ToArray(typeof(DpPrinterInfo));
		}
	}

	/// <summary>
	/// Holds one printer's copied values.
	/// </summary>
	public struct DpPrinterInfo
	{
		public string devicename;
		public string printeraddress;
		public string productname;
		public string username;
		public bool shared;
	}

}
