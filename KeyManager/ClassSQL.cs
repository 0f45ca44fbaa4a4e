/*
 * Exposes a database-style interface for keys and passwords, covering save, load, delete, logging,
 * range listing and firmware signing, but every member returns a fixed result: empty lists, tables
 * and strings, zero, false for signing and logging, and true for save and delete. HexDecode is the
 * only method that computes anything from its input.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace KeyManager
{
  class ClassSQL
  {
    /// <summary>
    /// The connection string is neither stored nor used, so the constructor never fails on a bad
    /// value.
    /// </summary>
    public ClassSQL(string connectionString)
    {

    }

    ~ClassSQL()
    {

    }
    bool Log(string oper, ulong VyrC_from, ulong VyrC_to, ulong DeviceVyrC_from, ulong DeviceVyrC_to)
    {
      return false;
    }


    public List<string> ReadLog(DateTime date_from, DateTime date_to)
    {
      List<string> list = new List<string>();
      return list;
    }

    public bool FWSignDescription(string FW, string Zadost, string Popis, int HW_KEY_ID, ref KeyAndPassword KeyPass)
    {
      return false;
    }


    /// <summary>
    /// Turns each pair of characters into one base-16 byte, so "0AFF" gives {0x0A, 0xFF}. The array
    /// holds Length / 2 bytes, which drops an odd trailing character: "ABC" gives {0xAB}. Null
    /// input returns null, and an empty string returns an empty array. A pair that is not hex makes
    /// Convert.ToByte throw.
    /// </summary>
    public byte[] HexDecode(string hexByte)
    {
      if (hexByte == null)
        return null;
      else
      {
        byte[] _hexByte = new byte[hexByte.Length / 2];
        for (int i = 0; (i < hexByte.Length) && (i < _hexByte.Length * 2); i += 2)
        {
          _hexByte[i / 2] = Convert.ToByte(hexByte.Substring(i, 2), 16);
        }
        return _hexByte;
      }

    }

    public DataTable GetDataTable(string sql)
    {
      DataTable dataTable = new DataTable();

      return dataTable;
    }

    public Int32 Command(string sql)
    {
      Int32 saving = 0;

      return saving;
    }

    /// <summary>
    /// Returns an empty string whatever separator, names and values are passed, including null
    /// arrays.
    /// </summary>
    public string JoinWithEqual(string separator, string[] names, string[] values)
    {
      string sql = string.Empty;


      return sql;
    }

    public bool Save(ref KeyAndPassword KeyPass)
    {


      return true;

    }

    public void Load(ref KeyAndPassword KeyPass)
    {

    }

    public bool Delete(ref KeyAndPassword KeyPass)
    {
      return true;
    }

    public List<ulong> ListAllAvailable(ref KeyAndPassword KeyPass, ulong VyrC_from, ulong VyrC_to)
    {
      List<ulong> list = new List<ulong>();
      return list;

    }

    public List<ulong> ListAllDeviceAvailable(ref KeyAndPassword KeyPass, ulong VyrC_from, ulong VyrC_to)
    {
      List<ulong> list = new List<ulong>();
      return list;
    }
  }

}
