/*
 * Build accepts only an empty data array, throwing on any other length, and keeps that array as
 * Data.
 */
using System;

namespace Obvivo.Comms.Core.Drivers.ElgasII.ReadData
{
  class WriteParametersSCADA71Response : IBuildableObject
  {
    private byte[] _Data;

    public byte[] Data => _Data;

    public void Build(byte[] data)
    {
      if (data.Length != 0)
        throw new Exception();
      SetBuffer(data);
    }

    private void SetBuffer(byte[] buffer)
    {
      _Data = buffer;
    }
  }
}
