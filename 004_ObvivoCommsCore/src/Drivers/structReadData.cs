/*
 * Carries the result of a single read from a device. It holds the raw bytes in a memory stream,
 * along with a decoded object, a constant, the content, the device and any error.
 */
using System;
using Obvivo.Comms.Core.Devices;
using Obvivo.Comms.Core.DataFabric;
using static Obvivo.Comms.Core.DataFabric.PARAM;

using System.Linq;
using System.IO;
using System.Resources;
using Obvivo.Comms.Core.Drivers;

namespace Obvivo.Comms.Core.Drivers
{
  public struct structReadData
  {
    public MemoryStream memoryStream;
    /// <summary>
    /// The getter returns a copy of the stream's bytes. The setter replaces the stream with a new
    /// one wrapping the value.
    /// </summary>
    public Byte[] array { get { return memoryStream?.ToArray(); } set { memoryStream = new MemoryStream(value); } }
    public Object dataObject;
    public SYSTEMDATAKONST constParam;
    public Exception error;
    public ContentDT souborDT;
    public PelmelioIIDevice device;
    public override string ToString()
    {
      // Error text, if any, followed by the content's text.
      return (this.error != null ? this.error.ToString() : String.Empty) + souborDT?.ToString();
    }
    public void ToStream(Byte[] array)
    {
      memoryStream = new MemoryStream(array);
    }
    public void ToStream(MemoryStream stream)
    {
      memoryStream = stream;
    }
  }
}
