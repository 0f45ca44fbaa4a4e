/*
 * Offers per-device row loading and saving, key storage and range listing. Its constructor always
 * throws, so no instance can be created. The other members would return empty tables and lists,
 * zero or false.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace KeyManager
{
  class ClassSQLAHO
  {
    /// <summary>
    /// The field initializer runs before the constructor body, so this object is created even
    /// though construction then fails.
    /// </summary>
    public ContentDTExchange exchange = new ContentDTExchange();

    public ClassSQLAHO(string connectionString)
    {
      // Code that creates this class must catch this exception. The message is the only detail it
      // carries.
      throw new Exception("SQL database is unavailable.");
    }

    ~ClassSQLAHO()
    {

    }
    bool Log(string oper, ulong VyrC_from, ulong VyrC_to, ulong DeviceVyrC_from, ulong DeviceVyrC_to)
    {
      return false;
    }

    public List<string> ReadLog(DateTime date_from, DateTime date_to)
    {
      return new List<string>();
    }


    public DataTable GetDataTable(string sql)
    {
      return new DataTable();
    }

    public Int32 Command(string sql)
    {
      return 0;
    }

    /// <summary>
    /// Ignores all arguments, including the optional sort and tbl, and returns a new empty table.
    /// </summary>
    public DataTable LoadDataRow(ulong DeviceVyrC, ulong VyrC, string sort = "", string tbl = "")
    {
      return new DataTable();
    }

    public bool SaveDataRow(ulong DeviceVyrC, Dictionary<string, string> values)
    {
      return false;
    }

    public bool Save(ref KeyAndPassword KeyPass, string tbl = "")
    {

      return false;
    }

    public void Load(ref KeyAndPassword KeyPass, string tbl = "")
    {

    }

    public bool Delete(ulong DeviceVyrC, int ID)
    {
      return false;
    }

    public List<ulong> ListAllAvailable(ulong VyrC_from, ulong VyrC_to)
    {
      return new List<ulong>();

    }

    public List<ulong> ListAllDeviceAvailable(ulong VyrC_from, ulong VyrC_to)
    {
      List<ulong> list = new List<ulong>();

      return list;
    }



  }
}
