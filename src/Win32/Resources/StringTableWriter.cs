/*
 * Collects strings by ID into Win32 string-table blocks of sixteen entries each, then writes every
 * block as an RT_STRING resource through an update handle from BeginUpdateResource. Add only
 * buffers the strings; nothing reaches the file until Write runs and the handle is later
 * committed.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;

namespace SonarThemeEditor.Win32.Resources
{
    public class StringTableWriter
    {
        private readonly IntPtr m_hUpdate;
        /// <summary>
        /// Maps a string-table block ID to the strings in that block, keyed by slot 0..15.
        /// </summary>
        private readonly Dictionary<ushort, Dictionary<ushort, string>> m_tables;

        public StringTableWriter(IntPtr hUpdate)
        {
            m_hUpdate = hUpdate;
            m_tables = new Dictionary<ushort, Dictionary<ushort, string>>();
        }

        public void Add(ushort id, string str)
        {
            // A string's block is its ID divided by sixteen plus one, and its slot is the
            // remainder. For example, ID 35 goes to block 3, slot 3.
            var tableID = (ushort)((id >> 4) + 1);
            var blockID = (ushort)(id % 16);

            if (!m_tables.ContainsKey(tableID))
                m_tables.Add(tableID, new Dictionary<ushort, string>());

            // If the same ID is added twice, the first string is kept.
            if (!m_tables[tableID].ContainsKey(blockID))
                m_tables[tableID].Add(blockID, str.TrimToNull());
        }

        public bool Write()
        {
            foreach (var table in m_tables)
            {
                var tableData = new List<byte>();

                for (ushort i = 0; i < 16; i++)
                {
                    string blockStr = null;
                    if (table.Value.ContainsKey(i))
                        blockStr = table.Value[i];

                    // Each slot is stored as its length in UTF-16 characters followed by the
                    // characters, with no terminator. Empty or null slots are stored as a zero
                    // length.
                    tableData.AddRange(BitConverter.GetBytes(blockStr != null ? (ushort) blockStr.Length : (ushort) 0));
                    if (blockStr != null)
                        tableData.AddRange(Encoding.Unicode.GetBytes(blockStr));
                }

                // Type 6 is RT_STRING, and each block is written with language 0.
                if (!ResourceHelper.UpdateResource(
                    m_hUpdate,
                    6,
                    table.Key,
                    0,
                    tableData.ToArray(),
                    (uint) tableData.Count))
                    throw new Exception(string.Format("UpdateResource() call failed (resource type = RT_STRING, resource ID = {0}, error code = {1}).",
                        table.Key, Marshal.GetLastWin32Error()));
            }

            // Every table is either written or throws first, so reaching here means success.
            return true;
        }
    }
}
