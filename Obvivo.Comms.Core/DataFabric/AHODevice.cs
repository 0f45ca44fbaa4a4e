/*
 * Holds one device's serial-like number, time and settings, and builds its content on demand:
 * ParseContent writes a four-byte header plus any raw "Placa" bytes into a stream, hands it to
 * ContentDT, then calls MD5_DtFile and Parse as RamModul. treeStructure and constParam stay null
 * until that has run.
 */
using System;
using System.Collections.Generic;
using System.IO;
using static Obvivo.Comms.Core.DataFabric.PARAM;

namespace Obvivo.Comms.Core.DataFabric
{
   public class AHODevice
    {
       public ulong VyrC = 0;
       public DateTime Datum;
       public ContentDT contentDT;
       /// <summary>
       /// ParseContent casts the "Placa" value to byte[], so any other type there throws
       /// InvalidCastException.
       /// </summary>
       public Dictionary<string, object> nastaveni = new Dictionary<string, object>();

       public TreeStructure treeStructure { get { return contentDT?.treeStructure; } }
       public SYSTEMDATAKONST constParam { get { return contentDT?.constParam; } }

       public AHODevice()
       {
       }

       public override string ToString()
       {         
           return "VyrC " + VyrC.ToString() + " DateTime " + Datum.ToString();                          
       }

       public ContentDT ParseContent(bool withParam = true)
       {           
           MemoryStream memoryStream = new MemoryStream();
           BinaryWriter writer = new BinaryWriter(memoryStream);

           writer.Write((UInt16)0x9999);
           writer.Write((UInt16)1);
           // Without "Placa" the stream holds only the four header bytes.
           if (nastaveni.ContainsKey("Placa"))
               writer.Write((byte[])nastaveni["Placa"]);
           contentDT = new ContentDT(memoryStream, withParam);
           contentDT.MD5_DtFile();
           contentDT.Parse(Enums.DT_Type.RamModul);

           return contentDT;
       }
    }
}
