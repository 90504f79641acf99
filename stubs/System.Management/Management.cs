// Stand-in for Windows' WMI (System.Management), with only what Program reads:
// Win32_OperatingSystem gives one object whose Caption is this machine's OS name.
using System.Collections;
using System.IO;

namespace System.Management
{
	public class ManagementBaseObject
	{
		internal Hashtable Properties = new Hashtable();

		public object this[string propertyName]
		{
			get { return Properties[propertyName]; }
		}
	}

	public class ManagementObject : ManagementBaseObject
	{
		public void Dispose()
		{
		}
	}

	public class ManagementClass : ManagementObject
	{
		string path;

		public ManagementClass(string path)
		{
			this.path = path;
		}

		public ManagementObjectCollection GetInstances()
		{
			ArrayList instances = new ArrayList();
			// Only the Win32_OperatingSystem path yields an object here, holding just Caption from
			// /etc/os-release, while WMI on Windows enumerates whatever class is named and gives
			// that object every property the class defines.
			if (path == "Win32_OperatingSystem")
			{
				ManagementObject os = new ManagementObject();
				os.Properties["Caption"] = OsName();
				instances.Add(os);
			}
			return new ManagementObjectCollection(instances);
		}

		// PRETTY_NAME from /etc/os-release, as in "Debian GNU/Linux 12 (bookworm)"
		static string OsName()
		{
			foreach (string line in File.ReadAllLines("/etc/os-release"))
			{
				if (line.StartsWith("PRETTY_NAME="))
				{
					return line.Substring("PRETTY_NAME=".Length).Trim('"');
				}
			}
			return Environment.OSVersion.ToString();
		}
	}

	public class ManagementObjectCollection : IDisposable
	{
		ArrayList instances;

		internal ManagementObjectCollection(ArrayList instances)
		{
			this.instances = instances;
		}

		public ManagementObjectEnumerator GetEnumerator()
		{
			return new ManagementObjectEnumerator(instances.GetEnumerator());
		}

		public void Dispose()
		{
		}

		public class ManagementObjectEnumerator : IDisposable
		{
			IEnumerator inner;

			internal ManagementObjectEnumerator(IEnumerator inner)
			{
				this.inner = inner;
			}

			public ManagementBaseObject Current
			{
				get { return (ManagementBaseObject)inner.Current; }
			}

			public bool MoveNext()
			{
				return inner.MoveNext();
			}

			public void Dispose()
			{
			}
		}
	}
}
