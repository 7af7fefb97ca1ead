// Stands in for OpenNETCF.Win32.Registry and RegistryKey: hands on to Microsoft.Win32.Registry,
// which keeps an int as a number and other values, a byte among them, as their text.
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
            return key.GetValue(name, defaultValue);
        }

        public void SetValue(string name, object value)
        {
            key.SetValue(name, value);
        }

        public void Close()
        {
            key.Close();
        }
    }
}
