// UsbComm stand-in (see Program.cs): the memories of the stood-in devices.
using System;
using System.Collections.Generic;

namespace UsbComm
{
    /// <summary>
    /// A byte-addressed memory kept in 4 KB pages; pages never written read as the fill byte
    /// (0xFF for flash, 0x00 for RAM and registers). A page is one 4 KB flash sector.
    /// </summary>
    public class SparseMemory
    {
        const int PAGE = 4096;

        readonly byte fill;
        readonly long size;
        readonly Dictionary<long, byte[]> pages = new Dictionary<long, byte[]>();

        public SparseMemory(byte fill, long size)
        {
            this.fill = fill;
            this.size = size;
        }

        public void Write(long addr, byte[] data)
        {
            for (int i = 0; i < data.Length; i++)
            {
                long a = (addr + i) % size;
                Page(a, true)[a % PAGE] = data[i];
            }
        }

        public byte[] Read(long addr, int len)
        {
            byte[] data = new byte[len];
            for (int i = 0; i < len; i++)
            {
                long a = (addr + i) % size;
                byte[] page = Page(a, false);
                data[i] = (page == null) ? fill : page[a % PAGE];
            }
            return data;
        }

        /// <summary>
        /// Returns the 4 KB page at the given index to the fill byte.
        /// </summary>
        public void ErasePage(long index)
        {
            pages.Remove(index % (size / PAGE));
        }

        byte[] Page(long addr, bool create)
        {
            byte[] page;
            if (!pages.TryGetValue(addr / PAGE, out page) && create)
            {
                page = new byte[PAGE];
                for (int i = 0; i < PAGE; i++) page[i] = fill;
                pages[addr / PAGE] = page;
            }
            return page;
        }
    }
}
