/*
 * Tracks removable drives that are ready by polling DriveInfo every two seconds and keeping the
 * last seen root names in _diskNames. On each tick, CheckDisks compares the new name list with the
 * stored one, stores the new list, then raises StateChanged once for each removed disk and after
 * that once for each added disk. Disks already present when the manager is built raise no event.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Threading;

namespace iTuner
{
    /// <summary>
    /// Reports the removable disks (USB sticks) attached, and raises StateChanged on the thread
    /// that made the manager when one is added or removed; the drives are checked every two
    /// seconds.
    /// </summary>
    public class UsbManager
    {
        private readonly DispatcherTimer _timer;
        private List<string> _diskNames;

        public event UsbStateChangedEventHandler StateChanged;

        public UsbManager()
        {
            _diskNames = GetAvailableDisks().Select(d => d.Name).ToList();
            _timer = new DispatcherTimer { Interval = TimeSpan.FromSeconds(2) };
            _timer.Tick += (sender, e) => CheckDisks();
            _timer.Start();
        }

        public IEnumerable<UsbDisk> GetAvailableDisks()
        {
            // ToList takes a snapshot of the drives at the time of the call, so the returned list
            // does not change later as drives come and go.
            return DriveInfo.GetDrives()
                .Where(d => d.DriveType == DriveType.Removable && d.IsReady)
                .Select(d => new UsbDisk(d.Name))
                .ToList();
        }

        private void CheckDisks()
        {
            var current = GetAvailableDisks().Select(d => d.Name).ToList();
            // Except compares names as strings and drops duplicates: old {E:\, F:\} and new {F:\,
            // G:\} give removed {E:\} and added {G:\}.
            var removed = _diskNames.Except(current).ToList();
            var added = current.Except(_diskNames).ToList();
            // The list is stored before the subscriber check, so changes seen while nothing is
            // subscribed are dropped and never reported later.
            _diskNames = current;

            var handler = StateChanged;
            if (handler == null)
            {
                return;
            }

            foreach (var name in removed)
            {
                handler(new UsbStateChangedEventArgs(UsbStateChange.Removed, new UsbDisk(name)));
            }
            foreach (var name in added)
            {
                handler(new UsbStateChangedEventArgs(UsbStateChange.Added, new UsbDisk(name)));
            }
        }
    }

    /// <summary>
    /// A removable disk; Name is its root, e.g. "E:\".
    /// </summary>
    public class UsbDisk
    {
        public UsbDisk(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }

    public class UsbStateChangedEventArgs : EventArgs
    {
        public UsbStateChangedEventArgs(UsbStateChange state, UsbDisk disk)
        {
            State = state;
            Disk = disk;
        }

        public UsbStateChange State { get; private set; }

        public UsbDisk Disk { get; private set; }
    }
}
