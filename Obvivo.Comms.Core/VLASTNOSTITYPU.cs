/*
 * Bundles a fixed set of boolean properties and four integer values for one kind of item. The
 * constructor sets them once, and callers then read them straight from public fields. Nothing is
 * computed or validated; the class only carries values. ToString condenses part of the flags into
 * a compact one-line summary. The archive flags become letters, and the other true flags are added
 * as a comma-separated tail.
 */
namespace Obvivo.Comms.Core
{
    public class VLASTNOSTITYPU
    {
        public bool MajiArchivniNeboOkamzitouHodnotu;
        public bool MajiOkamzitouHodnotu;
        public bool MajiNastavitelnouOkamzitouHodnotu;
        public bool MajiBinarniOkamzitouHodnotu;
        public bool CitacProCITACESTAT;
        public bool VelicinaProPRUTOKSTAT;
        public bool VelicinaProDatovyArchiv;
        public bool VelicinaProDenniArchiv;
        public bool VelicinaProMesicniArchiv;
        public bool VelicinaProFakturacniArchiv;
        public bool VelicinaProExtremniArchiv;
        public bool Systemy;
        public bool SkutecnaZarizeni;
        public bool KomunikujiciZarizeni;
        public bool VelicinyBezHodnoty;
        public bool MetrologickyPristroj;
        /// <summary>
        /// Like every field, the three maximum counts are public and can change after construction.
        /// Zero or negative values are stored as given because the constructor does no range
        /// checks.
        /// </summary>
        public int MaximalniPocetVelicinVeK4;
        public int MaximalniPocetVelicinVeRTU;
        public int MaximalniPocetVelicinVeEL3;
        public bool SystemMaInterniSbernici;
        public bool HardwarePristroje;
        /// <summary>
        /// DelkaOkamziteHodnoty is the only integer that ToString prints, as the number after
        /// "DelkaOkam = ".
        /// </summary>
        public int DelkaOkamziteHodnoty;
        public bool JePodsystem;
        public bool JePristroj;
        public bool SystemRychlyArchiv;
        public bool SystemDisplay;
        public bool JeSystemElcor3;

        /// <summary>
        /// Takes 27 positional arguments, 23 bool and 4 int, in the same order as the fields are
        /// declared, and assigns each one to its field. Neighbouring bool parameters share a type,
        /// so passing two of them in swapped order still compiles; named arguments at call sites
        /// make the mapping visible.
        /// </summary>
        public VLASTNOSTITYPU(bool majiArchivniNeboOkamzitouHodnotu, bool majiOkamzitouHodnotu, bool majiNastavitelnouOkamzitouHodnotu, bool majiBinarniOkamzitouHodnotu, bool citacProCITACESTAT, bool velicinaProPRUTOKSTAT, bool velicinaProDatovyArchiv, bool velicinaProDenniArchiv, bool velicinaProMesicniArchiv, bool velicinaProFakturacniArchiv, bool velicinaProExtremniArchiv, bool systemy, bool skutecnaZarizeni, bool komunikujiciZarizeni, bool velicinyBezHodnoty, bool metrologickyPristroj, int maximalniPocetVelicinVeK4, int maximalniPocetVelicinVeRTU, int maximalniPocetVelicinVeEL3, bool systemMaInterniSbernici, bool hardwarePristroje, int delkaOkamziteHodnoty, bool jePodsystem, bool jePristroj, bool systemRychlyArchiv, bool systemDisplay, bool jeSystemElcor3)
        {
            MajiArchivniNeboOkamzitouHodnotu = majiArchivniNeboOkamzitouHodnotu;
            MajiOkamzitouHodnotu = majiOkamzitouHodnotu;
            MajiNastavitelnouOkamzitouHodnotu = majiNastavitelnouOkamzitouHodnotu;
            MajiBinarniOkamzitouHodnotu = majiBinarniOkamzitouHodnotu;
            CitacProCITACESTAT = citacProCITACESTAT;
            VelicinaProPRUTOKSTAT = velicinaProPRUTOKSTAT;
            VelicinaProDatovyArchiv = velicinaProDatovyArchiv;
            VelicinaProDenniArchiv = velicinaProDenniArchiv;
            VelicinaProMesicniArchiv = velicinaProMesicniArchiv;
            VelicinaProFakturacniArchiv = velicinaProFakturacniArchiv;
            VelicinaProExtremniArchiv = velicinaProExtremniArchiv;
            Systemy = systemy;
            SkutecnaZarizeni = skutecnaZarizeni;
            KomunikujiciZarizeni = komunikujiciZarizeni;
            VelicinyBezHodnoty = velicinyBezHodnoty;
            MetrologickyPristroj = metrologickyPristroj;
            MaximalniPocetVelicinVeK4 = maximalniPocetVelicinVeK4;
            MaximalniPocetVelicinVeRTU = maximalniPocetVelicinVeRTU;
            MaximalniPocetVelicinVeEL3 = maximalniPocetVelicinVeEL3;
            SystemMaInterniSbernici = systemMaInterniSbernici;
            HardwarePristroje = hardwarePristroje;
            DelkaOkamziteHodnoty = delkaOkamziteHodnoty;
            JePodsystem = jePodsystem;
            JePristroj = jePristroj;
            SystemRychlyArchiv = systemRychlyArchiv;
            SystemDisplay = systemDisplay;
            JeSystemElcor3 = jeSystemElcor3;
        }

        public override string ToString()
        {
            // Three flags print as True or False under the labels Archiv, Okamzitou and Binarni.
            // The five archive flags become the letters A, S, M, F and E in that fixed order, so
            // setting VelicinaProDatovyArchiv and VelicinaProMesicniArchiv gives "Archiv[AM]" and
            // setting none gives "Archiv[]". Each later flag adds ", Name" only when it is true.
            // MajiNastavitelnouOkamzitouHodnotu, CitacProCITACESTAT, VelicinaProPRUTOKSTAT,
            // SystemMaInterniSbernici, SystemRychlyArchiv, SystemDisplay and the three maximum
            // counts never appear, so instances that differ only in these print the same text.
            return "Maji [Archiv=" + MajiArchivniNeboOkamzitouHodnotu.ToString() 
            + ", Okamzitou=" + MajiOkamzitouHodnotu.ToString()
            + ", Binarni=" + MajiBinarniOkamzitouHodnotu.ToString() 
            + "], Archiv[" 
            + (VelicinaProDatovyArchiv?"A":"")
            + (VelicinaProDenniArchiv?"S":"")
            + (VelicinaProMesicniArchiv?"M":"")
            + (VelicinaProFakturacniArchiv?"F":"")
            + (VelicinaProExtremniArchiv?"E":"") 
            + "], DelkaOkam = "
            + DelkaOkamziteHodnoty.ToString()
            + (Systemy ? ", Systemy" : "")
            + (SkutecnaZarizeni ? ", Skutecna" : "")
            + (KomunikujiciZarizeni ? ", Komunikujici" : "")
            + (VelicinyBezHodnoty ? ", BezHodnoty" : "")
            + (MetrologickyPristroj ? ", Metrologicky" : "")
            + (HardwarePristroje ? ", HW" : "")
            + (JePodsystem ? ", JePodsystem" : "")
            + (JePristroj ? ", JePristroj" : "")
            + (JeSystemElcor3 ? ", JeElcor3" : "")
            ;
        }

    }
}
