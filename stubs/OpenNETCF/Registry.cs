// Stands in for OpenNETCF.Win32.Registry and RegistryKey: hands on to Microsoft.Win32.Registry,
// saving a byte as a one-byte binary value so that it comes back as a byte.
using System;

namespace OpenNETCF.Win32
{
    public static class Registry
    {
        public static readonly RegistryKey CurrentUser = new RegistryKey(Microsoft.Win32.Registry.CurrentUser);
    }

    public class RegistryKey
    {
        readonly Microsoft.Win32.RegistryKey key;

        internal RegistryKey(Microsoft.Win32.RegistryKey key)
        {
            this.key = key;
        }

        public RegistryKey CreateSubKey(string subkey)
        {
            return new RegistryKey(key.CreateSubKey(subkey.Trim('\\')));
        }

        public object GetValue(string name, object defaultValue)
        {
            object value = key.GetValue(name, defaultValue);
            byte[] bytes = value as byte[];
            if (bytes != null && bytes.Length == 1)
                return bytes[0];
            return value;
        }

        public void SetValue(string name, object value)
        {
            if (value is byte)
                key.SetValue(name, new byte[] { (byte)value });
            else
                key.SetValue(name, value);
        }
    }
}
