/*
 * Flags on the parameter tree report which features a configuration contains, each by passing a
 * predicate to ListOfNodes and checking whether any node matched. One flag tests a node's key
 * prefix; the rest test whether a node's caption contains a ConstParam text. No result is stored,
 * so every read runs the query again.
 */
using System;
using System.Linq;
using System.Xml.Serialization;

namespace Obvivo.Comms.Core.DataFabric
{
    public partial class PARAM   
    {
        public partial class TreeStructure
        {
            /// <summary>
            /// True when any node's key text begins with "GWF"; string.StartsWith(string) is
            /// case-sensitive and compares using the current culture.
            /// </summary>
            public bool JeEncoderGWF
            {
               get { return ListOfNodes(tn => tn.PrivateKeyToString().StartsWith("GWF")).Any();}
            }

            /// <summary>
            /// Caption tests use string.Contains, an ordinal, case-sensitive substring match, so a
            /// longer caption that includes the constant also counts.
            /// </summary>
            public bool JePocitanaEnergie
            {
                get { return ListOfNodes(tn => tn.GetCaption().Contains(ConstParam.Energie)).Any(); }
            }
            public bool JePocitanaVyhrevnost
            {
                get { return ListOfNodes(tn => tn.GetCaption().Contains(ConstParam.Vyhrev)).Any(); }
            }
            public bool JePocitanaHustota
            {
                get { return ListOfNodes(tn => tn.GetCaption().Contains(ConstParam.Hustota)).Any(); }
            }

            public bool JsouPocitaneKoefPrep
            {
               get{ return ListOfNodes(tn=> tn.GetCaption().Contains(ConstParam.OpravnyKoef)).Any(); }
            }

            public bool JeKorekcniCitac1
            {
              get {  return ListOfNodes(tn => tn.GetCaption().Contains(ConstParam.Korekcni1Caption)).Any(); }
            }
            public bool JeKorekcniCitac2
            {
                get { return ListOfNodes(tn => tn.GetCaption().Contains(ConstParam.Korekcni2Caption)).Any(); }
            }

            /// <summary>
            /// When ConstParam.UmiBytPlynomer is false, the conditional returns false without
            /// calling ListOfNodes, so matching captions are ignored.
            /// </summary>
            public bool JeCitacPlynomeru1
            {
                get { return ConstParam.UmiBytPlynomer ? ListOfNodes(tn => tn.GetCaption().Contains(ConstParam.CitacVelikost)).Any() : false; }
            }
            /// <summary>
            /// Same gate as the flag above, but it looks for the ConstParam.CitacTyp caption.
            /// </summary>
            public bool JeCitacPlynomeru2
            {
                get { return ConstParam.UmiBytPlynomer ? ListOfNodes(tn => tn.GetCaption().Contains(ConstParam.CitacTyp)).Any() : false; }
            }

            public bool JeKorekcniCitacModulu1
            { 
              get { return ListOfNodes(tn => tn.GetCaption().Contains(ConstParam.KorekcniCitac1Modul)).Any(); }
            }

            public bool JeKorekcniCitacModulu2
            {
                get { return ListOfNodes(tn => tn.GetCaption().Contains(ConstParam.KorekcniCitac2Modul)).Any(); }    
            }

            /// <summary>
            /// These flags report only whether at least one caption matches, not how many.
            /// </summary>
            public bool JeKorekcniPrutok1
            {
                get { return ListOfNodes(tn => tn.GetCaption().Contains(ConstParam.Korekcni1PrutokKanal)).Any(); }    
            }
            public bool JeKorekcniPrutok2
            {
                 get { return ListOfNodes(tn => tn.GetCaption().Contains(ConstParam.Korekcni2PrutokKanal)).Any(); }
            } 
        }
    }
}
