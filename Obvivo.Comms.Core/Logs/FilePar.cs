/*
 * Loads a DataFabric.PARAM.TreeStructure configuration from a file and writes one back to a file.
 * Reading takes the whole file into memory and builds the tree from a MemoryStream. Writing first
 * runs Zkontroluj and refuses to write if it reports any listed errors or returns false. It then
 * writes the tree's serialized form followed by the ConstParam serialized form, back to back in
 * one stream.
 */
using System;

namespace Obvivo.Comms.Core.Logs
{
    public class FilePar
    {
        #region Methods - public

        // Načte konfiguraci do DataFabric.PARAM.TreeStructure
        public static DataFabric.PARAM.TreeStructure ReadParamFromFilePar(string fileName)
        {
            DataFabric.PARAM.TreeStructure ts = null;
            // ReadAllBytes loads the complete file, so the file is closed before the tree is
            // parsed from memory.
            using (var ms = new System.IO.MemoryStream((System.IO.File.ReadAllBytes(fileName))))
            {
                DataFabric.PARAM.TreeStructure 
                    newTs = new DataFabric.PARAM.TreeStructure(ms);

                // zachovány dosavadní hodnoty konfigurace
                ts = newTs;
                if (ts == null)
                {
                    throw new Exception(ResourceString.GetString("ConfigurationNotChanged"));
                }
            }
            return ts;
        }

        // Zapíše konfiguraci do souboru *.par distribuované verze.
        public static void WriteParamToFilePar(
            DataFabric.PARAM.TreeStructure treeStructure, string fileName)
        {
            bool zkontrolovano = treeStructure.Zkontroluj(null);
            // The error list is checked before the return value, so specific messages take
            // precedence. For example, errors "A" and "B" give the exception text "A; B".
            if (treeStructure.ListChyb.Count > 0)
            {
                string chybyText = string.Join(@"; ", treeStructure.ListChyb);
                throw new Exception(chybyText);
            }

            if (zkontrolovano == false)
            {
                throw new Exception(ResourceString.GetString("ConfigurationIsInconsist"));
            }
            // FileMode.Create truncates an existing file, and validation has already passed at
            // this point, so a rejected configuration leaves the old file untouched.
            using (var _fileStream = new System.IO.FileStream(fileName, System.IO.FileMode.Create))
            {
                treeStructure.Serialize().WriteTo(_fileStream);
                // konstanty *.par souboru
                treeStructure.ConstParam.Serialize().WriteTo(_fileStream);
            }
        }
        #endregion
    }
}
