/*
 * Keeps a client's devices in a SortedList keyed and ordered by each ModuleInfo's Key.
 */
using System.Collections.Generic;

namespace Module
{
    public class ClientInfo
    {
        public SortedList<string, ModuleInfo> Device;

        public ClientInfo()
        {
            Device = new SortedList<string, ModuleInfo>();
        }

        /// <summary>
        /// Adds or replaces: a second device with the same Key overwrites the first. A null Dev
        /// throws NullReferenceException, and a null Key makes SortedList throw
        /// ArgumentNullException.
        /// </summary>
        public void AddDevice(ModuleInfo Dev)
        {
            if (Device.ContainsKey(Dev.Key))
            {
                Device[Dev.Key] = Dev;
            }
            else
            {
                Device.Add(Dev.Key, Dev);
            }
        }
    }
}
