// SKELETON
using System.Collections.Generic;
namespace System.Management
{
    public class ManagementBaseObject { }
    public class ManagementObject : ManagementBaseObject { public object this[string name] { get { throw new NotImplementedException(); } } }
    public class ManagementObjectSearcher
    {
        public ManagementObjectSearcher(string query) { }
        public IEnumerable<ManagementBaseObject> Get() { throw new NotImplementedException(); }
    }
}
