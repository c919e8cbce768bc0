/*
 * Wraps a data reader so that a row's columns are read in order through an internal column cursor.
 * NextRecord moves to the next row and resets the cursor to 0, each typed Read returns the column
 * at the cursor and advances it, and NextValue skips one column. With a null reader, every call
 * returns a default and NextRecord returns false.
 */
using System.Text;
using UnityEngine;
using System.Data;

namespace Lorrotix.DB
{
	public class DataBaseReader
	{
        /// <summary>
        /// Column cursor; for a row (id, name), ReadInt32 then ReadString read columns 0 and 1.
        /// </summary>
        private int index;

        public DataBaseReader(IDataReader reader)
        {
            this.reader = reader;
            index = 0;
        }

        public bool isOK { get { return reader == null == false; } }
        private IDataReader reader { get; set; }

		////////////////////////////////////////////////////////////////
		#region >> Public Function

        public bool NextRecord()
        {
            index = 0;
            return reader != null && reader.Read();
        }

        public void NextValue()
        {
            ++index;
        }

        public bool ReadBoolean() { return reader != null ? reader.GetBoolean(index++) : false; }
        public byte ReadByte() { return reader != null ? reader.GetByte(index++) : (byte)0; }
        public short ReadInt16() { return reader != null ? reader.GetInt16(index++) : (short)0; }
        public int ReadInt32() { return reader != null ? reader.GetInt32(index++) : 0; }
        public long ReadInt64() { return reader != null ? reader.GetInt64(index++) : 0; }
        public float ReadFloat() { return reader != null ? reader.GetFloat(index++) : 0; }
        public double ReadDouble() { return reader != null ? reader.GetDouble(index++) : 0; }
        public string ReadString() { return reader != null ? reader.GetString(index++) : null; }

        /// <summary>
        /// Does not advance the cursor, so it names the column that the next Read will return.
        /// </summary>
        public string ReadName()
        {
            return reader == null ? null : reader.GetName(index);
        }

        public int GetReadCount()
        {
            return reader == null ? 0 : reader.FieldCount;
        }

		#endregion >> Public Function
	}
}
