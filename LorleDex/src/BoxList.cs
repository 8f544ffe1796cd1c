/*
 * Keeps an ordered list of box items, each holding a name, a width and height and two byte blocks,
 * and packs them into one binary image or unpacks them from one. The image starts with a 16-byte
 * header holding a four-byte signature and the item count. One 64-byte index entry per item
 * follows, then every item's box and dyn bytes back to back in list order. SaveToBinary sizes its
 * buffer with GetTotalBytes and lays out offsets in the same order, so the two must stay in step.
 * LoadFromBinary follows the addresses stored in each index entry instead of recomputing them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.IO.Compression;

namespace LorleDex
{
    /// <summary>
    /// One entry of the image; box and dyn must be non-null, because saving and size counting read
    /// their Length.
    /// </summary>
    public class BoxItem
    {
        public string name;
        public byte[] box;
        public byte[] dyn;
        public short width;
        public short height;
        public string info;
    }

    public class BoxList
    {
        /// <summary>
        /// Each index entry is width (2) + height (2) + four 4-byte ints for the box and dyn
        /// addresses and lengths (16) + NAME_BYTES of name, so 4 + 16 + 44 = 64.
        /// </summary>
        const int INDEX_BYTES = 64;
        const int NAME_BYTES = 44;
        List<BoxItem> itemList;

        public int ItemCount { get { return itemList.Count;  } }
        /// <summary>
        /// Recomputed on every read by walking the whole list.
        /// </summary>
        public int TotalBytes { get { return GetTotalBytes(); } }

        public BoxList()
        {
            itemList = new List<BoxItem>();
        }

        public void AddItem(BoxItem item)
        {
            itemList.Add(item);
        }

        /// <summary>
        /// An out-of-range index is silently ignored rather than throwing.
        /// </summary>
        public void RemoveItem(int index)
        {
            if (index < 0 || index >= itemList.Count)
            {
                return;
            }
            itemList.RemoveAt(index);
        }

        /// <summary>
        /// Swaps the item with its predecessor; at index 0 the neighbour index is -1, so nothing
        /// moves.
        /// </summary>
        public void MoveItemUp(int index)
        {
            if (index < 0 || index >= itemList.Count)
            {
                return;
            }
            int i = index - 1;
            if (i < 0 || i >= itemList.Count)
            {
                return;
            }
            BoxItem item = itemList[index];
            itemList[index] = itemList[i];
            itemList[i] = item;
        }

        /// <summary>
        /// Swaps the item with its successor; on the last item the neighbour is past the end, so
        /// nothing moves.
        /// </summary>
        public void MoveItemDown(int index)
        {
            if (index < 0 || index >= itemList.Count)
            {
                return;
            }
            int i = index + 1;
            if (i < 0 || i >= itemList.Count)
            {
                return;
            }
            BoxItem item = itemList[index];
            itemList[index] = itemList[i];
            itemList[i] = item;
        }

        /// <summary>
        /// Returns null instead of throwing for a bad index, so callers must check.
        /// </summary>
        public BoxItem GetItem(int index)
        {
            if (index < 0 || index >= itemList.Count)
            {
                return null;
            }
            return itemList[index];
        }

        /// <summary>
        /// Uses string ==, an exact, case-sensitive comparison.
        /// </summary>
        public bool IsNameExisted(string name)
        {
            foreach (BoxItem item in itemList)
            {
                if (item.name == name)
                {
                    return true;
                }
            }
            return false;
        }

        public byte[] SaveToBinary()
        {
            byte[] bin = new byte[TotalBytes];
            // LoadFromBinary rejects any image without these four signature bytes; bytes 5 to 15
            // of the header stay zero.
            bin[0] = 0x55;
            bin[1] = 0xAA;
            bin[2] = 0x55;
            bin[3] = 0xAA;
            // The count is stored in a single byte, which LoadFromBinary reads back as the number
            // of index entries.
            bin[4] = (byte)itemList.Count;
            // Data starts right after the index area; with two items holding 100 box and 20 dyn
            // bytes each, the first box is at 16 + 128 = 144, its dyn at 244, the second box at
            // 264 and its dyn at 364.
            int offset = 16 + itemList.Count * INDEX_BYTES; // start address of box data
            for (int i = 0; i < itemList.Count; i++)
            {
                int idx_addr = 16 + i * INDEX_BYTES; // start address of index
                int box_addr = offset; // start address of box data
                int box_len = itemList[i].box.Length; 
                offset += box_len;
                int dyn_addr = offset; // start address of dynamic data
                int dyn_len = itemList[i].dyn.Length;
                offset += dyn_len;
                // Entry layout is little-endian: width at +0, height at +2, box address and length
                // at +4/+8, dyn address and length at +12/+16, name at +20.
                Util.ShortToByteArrayLE(itemList[i].width, bin, idx_addr + 0);
                Util.ShortToByteArrayLE(itemList[i].height, bin, idx_addr + 2);
                Util.IntToByteArrayLE(box_addr, bin, idx_addr + 4);
                Util.IntToByteArrayLE(box_len, bin, idx_addr + 8);
                Util.IntToByteArrayLE(dyn_addr, bin, idx_addr + 12);
                Util.IntToByteArrayLE(dyn_len, bin, idx_addr + 16);
                string name = itemList[i].name;
                byte[] gb2312 = Util.EncodeGB2312(name);
                // The GB2312 name bytes are copied into the fixed 44-byte field, cut off if longer
                // and zero-filled if shorter.
                for (int j = 0; j < NAME_BYTES; j++)
                {
                    if (j < gb2312.Length)
                    {
                        bin[idx_addr + 20 + j] = gb2312[j];
                    }
                    else
                    {
                        bin[idx_addr + 20 + j] = 0x00;
                    }
                }
                Array.Copy(itemList[i].box, 0, bin, box_addr, box_len);
                Array.Copy(itemList[i].dyn, 0, bin, dyn_addr, dyn_len);
            }
            return bin;
        }

        public void SaveToFile(string filename)
        {
            byte[] data = SaveToBinary();
            File.WriteAllBytes(filename, data);
        }

        /// <summary>
        /// Each failed check reports through Util.ShowDebugError and returns null, so callers get
        /// either a complete list or nothing.
        /// </summary>
        public static BoxList LoadFromBinary(byte[] bin)
        {
            if (bin == null)
            {
                Util.ShowDebugError("箱体列表不能为空");
                return null;
            }
            if (bin.Length < 16)
            {
                Util.ShowDebugError("箱体列表长度小于16");
                return null;
            }
            if (bin[0] != 0x55 || bin[1] != 0xAA || bin[2] != 0x55 || bin[3] != 0xAA)
            {
                Util.ShowDebugError("箱体列表头不正确");
                return null;
            }
            byte count = bin[4];
            // The index area needs 16 + count × 64 bytes; three items need at least 208 bytes.
            int index_bytes = count * INDEX_BYTES;
            if (bin.Length < (16 + index_bytes))
            {
                Util.ShowDebugError("箱体列表索引区太小");
                return null;
            }
            BoxList list = new BoxList();
            for (int i = 0; i < count; i++)
            {
                int idx_addr = 16 + i * INDEX_BYTES;
                short width = Util.ShortFromByteArrayLE(bin, idx_addr + 0);
                short height = Util.ShortFromByteArrayLE(bin, idx_addr + 2);
                int box_addr = Util.IntFromByteArrayLE(bin, idx_addr + 4);
                int box_len = Util.IntFromByteArrayLE(bin, idx_addr + 8);
                int dyn_addr = Util.IntFromByteArrayLE(bin, idx_addr + 12);
                int dyn_len = Util.IntFromByteArrayLE(bin, idx_addr + 16);
                byte[] name_gb2312 = new byte[NAME_BYTES];
                Array.Copy(bin, idx_addr + 20, name_gb2312, 0, NAME_BYTES);
                // The image must reach the farther of the two block ends; box at 144 with length
                // 100 and dyn at 244 with length 20 needs 264 bytes.
                int expect_data_size = Util.Max(box_addr + box_len, dyn_addr + dyn_len);
                if (bin.Length < expect_data_size)
                {
                    Util.ShowDebugError("箱体列表数据区不完整");
                    return null;
                }

                BoxItem item = new BoxItem();
                item.name = Util.DecodeGB2312(name_gb2312);
                item.width = width;
                item.height = height;
                item.box = new byte[box_len];
                item.dyn = new byte[dyn_len];
                Array.Copy(bin, box_addr, item.box, 0, box_len);
                Array.Copy(bin, dyn_addr, item.dyn, 0, dyn_len);
                list.AddItem(item);
            }
            return list;
        }

        /// <summary>
        /// File.ReadAllBytes throws if the file can't be read; a null from LoadFromBinary is passed
        /// through unchanged.
        /// </summary>
        public static BoxList LoadFromFile(string filename)
        {
            byte[] data = File.ReadAllBytes(filename);
            BoxList list = BoxList.LoadFromBinary(data);
            return list;
        }

        /// <summary>
        /// Must count exactly what SaveToBinary writes: 16 header bytes plus, per item, one index
        /// entry and both data blocks.
        /// </summary>
        private int GetTotalBytes()
        {
            int total = 16;
            foreach (BoxItem item in itemList)
            {
                total += INDEX_BYTES;
                total += item.box.Length;
                total += item.dyn.Length;
            }
            return total;
        }
    }
}
