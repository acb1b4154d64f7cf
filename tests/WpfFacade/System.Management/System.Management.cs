// Test-time stand-in for the framework's System.Management, whose WMI queries Mono does not
// implement (see ../README.md): only the members the licence client's query calls. No machine
// answers WMI here, so every query gives no rows.
namespace System.Management
{
    public class ManagementObjectSearcher : IDisposable
    {
        public ManagementObjectSearcher(string queryString) { }

        public ManagementObjectCollection Get()
        {
            return new ManagementObjectCollection();
        }

        public void Dispose() { }
    }

    public class ManagementObjectCollection
    {
        public ManagementObjectEnumerator GetEnumerator()
        {
            return new ManagementObjectEnumerator();
        }

        public class ManagementObjectEnumerator : IDisposable
        {
            public ManagementBaseObject Current { get { throw new InvalidOperationException(); } }

            public bool MoveNext()
            {
                return false;
            }

            public void Dispose() { }
        }
    }

    public class ManagementBaseObject
    {
        public object this[string propertyName] { get { return null; } }
    }

    public class ManagementObject : ManagementBaseObject { }
}
