/*
 * Builds machine identifiers from disk and network hardware. GetDiskSerial fills two 31-byte
 * buffers through a native call, turns the serial buffer into text and appends the string from
 * GetMacAddress. The two WMI methods each read the SerialNumber of the first enumerated object,
 * releasing enumerator, collection and searcher in finally blocks.
 */
using System;
using System.Net.NetworkInformation;
using System.Management;
using System.Runtime.InteropServices;

namespace HardwareIdentity
{
	internal class HardwareIdentifier
	{
		private static object reserved;

		[DllImport("ThePos.dll", EntryPoint = "DiskID32")]
		public static extern Int64 DiskID32(ref byte sys, ref byte sSerial);

		public static String GetDiskSerial()
		{
			byte[] sys = new byte[31];
			byte[] sSerial = new byte[31];
			string sRtn = "";

			// Only a return of 1 counts as success; passing the first elements by ref lets the
			// native side write into the arrays.
			if(DiskID32(ref sys[0], ref sSerial[0]) == 1)
			{
				sRtn = "";
				for(int i = 0; i < 31; i++)
				{
					// Zero bytes are skipped rather than ending the string, so bytes after one are
					// still kept.
					if(sSerial[i] == (char)0) continue;
					sRtn = sRtn + (String)((char)sSerial[i]).ToString();
				}

				sRtn = sRtn.Trim();
			}
			else
			{
				Console.WriteLine("ディスク デバイスを見つけることはできません");
			}

			// The MAC part is appended even when the disk call fails, so the result is then only
			// the MAC string.
			string s = GetMacAddress();
			sRtn = "" + sRtn + s;
			return sRtn;
		}

		public static String GetMacAddress()
		{
			string sMacAddress = "";
			try
			{
				NetworkInterface adapter;
				NetworkInterface[] nics = NetworkInterface.GetAllNetworkInterfaces();
				int ii;
				int i;
				bool flag;

				// Each adapter with a non-empty address overwrites the result, so the last such
				// adapter wins.
				for(ii = 0; ii < nics.Length; ii++)
				{
					adapter = nics[ii];
					flag = "" != (adapter.GetPhysicalAddress()).ToString();
					if(!flag) continue;
					sMacAddress = (adapter.GetPhysicalAddress()).ToString();
					for(i = 1; i < 6; i++)
					{
						sMacAddress = (String)sMacAddress.Insert(3 * i - 1, "");
					}
				}
				return sMacAddress;
			}
			catch (Exception ex)
			{
				// Any exception returns whatever was collected so far, possibly empty.
				return sMacAddress;
			}
		}
        public static String QueryWmiFirstValue()
			{
				ManagementObjectSearcher searcher;
				string sSerial = null;
			
				searcher = new ManagementObjectSearcher("SELECT * FROM Win32_DiskDrive");
				ManagementObjectCollection found = searcher.Get();
				ManagementObjectCollection.ManagementObjectEnumerator drives = (ManagementObjectCollection.ManagementObjectEnumerator)found.GetEnumerator();
				try
				{
					if(drives.MoveNext())
					{
						ManagementObject drive = (ManagementObject)drives.Current;
						// Stays null when no drive is enumerated or the property is null.
						sSerial = ((drive)["SerialNumber"])?.ToString().Trim();
					}
				}
				finally
				{
					if(drives != null) drives.Dispose();
					found.Dispose();
					searcher.Dispose();
				}
				return sSerial;
			}
		public static String GetPhysicalMediaSerial()
		{
			ManagementObjectSearcher searcher;
			string sSerial = null;
			
			searcher = new ManagementObjectSearcher("SELECT * FROM Win32_PhysicalMedia");
			ManagementObjectCollection found = searcher.Get();
			ManagementObjectCollection.ManagementObjectEnumerator drives=(ManagementObjectCollection.ManagementObjectEnumerator)found.GetEnumerator();
			try
			{
				if(drives.MoveNext())
				{
					ManagementObject drive=(ManagementObject)drives.Current;
					sSerial=((drive)["SerialNumber"])?.ToString().Trim();
				}
			}
			finally
			{
				if(drives!=null) drives.Dispose();
				found.Dispose();
				searcher.Dispose();
			}
			return sSerial;
		}
    }
}
