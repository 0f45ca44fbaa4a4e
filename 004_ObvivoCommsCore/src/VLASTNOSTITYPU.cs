/*
 * Holds a fixed set of yes/no flags, three maximum counts and one length value describing a type,
 * all filled once through the constructor and kept as public mutable fields. Nothing in the class
 * checks or derives values. Callers read the fields directly, and ToString turns a subset of them
 * into multi-line text.
 */
using System;
using System.Linq;
using System.Resources;

namespace Obvivo.Comms.Core
{
    /// <summary>
    /// Plain data carrier with no validation. Any combination of flags is accepted as given,
    /// including JePodsystem and JePristroj both being true.
    /// </summary>
    public class VLASTNOSTITYPU
    {
        public Boolean MajiArchivniNeboOkamzitouHodnotu;
        public Boolean MajiOkamzitouHodnotu;
        public Boolean MajiNastavitelnouOkamzitouHodnotu;
        public Boolean MajiBinarniOkamzitouHodnotu;
        public Boolean CitacProCITACESTAT;
        public Boolean VelicinaProPRUTOKSTAT;
        public Boolean VelicinaProDatovyArchiv;
        public Boolean VelicinaProDenniArchiv;
        public Boolean VelicinaProMesicniArchiv;
        public Boolean VelicinaProFakturacniArchiv;
        public Boolean VelicinaProExtremniArchiv;
        public Boolean Systemy;
        public Boolean SkutecnaZarizeni;
        public Boolean KomunikujiciZarizeni;
        public Boolean VelicinyBezHodnoty;
        public Boolean MetrologickyPristroj;
        /// <summary>
        /// Three maximum counts with no range imposed by the class, so zero or negative values pass
        /// through unchanged.
        /// </summary>
        public int MaximalniPocetVelicinVeK4;
        public int MaximalniPocetVelicinVeRTU;
        public int MaximalniPocetVelicinVeEL3;
        public Boolean SystemMaInterniSbernici;
        public Boolean HardwarePristroje;
        /// <summary>
        /// Stored as given and only echoed by ToString, under the label Delka OH.
        /// </summary>
        public int DelkaOkamziteHodnoty;
        public Boolean JePodsystem;
        public Boolean JePristroj;
        public Boolean SystemRychlyArchiv;
        public Boolean SystemDisplay;
        public Boolean JeSystemElcor3;

        /// <summary>
        /// Copies each of the 27 arguments into the field of the same name, in declaration order.
        /// Most parameters are Boolean and several are int, so swapping two adjacent arguments
        /// still compiles and silently sets the wrong field. Callers must keep the positional order
        /// exactly.
        /// </summary>
        public VLASTNOSTITYPU(Boolean majiArchivniNeboOkamzitouHodnotu, Boolean majiOkamzitouHodnotu, Boolean majiNastavitelnouOkamzitouHodnotu, Boolean majiBinarniOkamzitouHodnotu,
            Boolean citacProCITACESTAT, Boolean velicinaProPRUTOKSTAT, Boolean velicinaProDatovyArchiv, Boolean velicinaProDenniArchiv, Boolean velicinaProMesicniArchiv, Boolean velicinaProFakturacniArchiv,
            Boolean velicinaProExtremniArchiv, Boolean systemy, Boolean skutecnaZarizeni, Boolean komunikujiciZarizeni, Boolean velicinyBezHodnoty, Boolean metrologickyPristroj, int maximalniPocetVelicinVeK4,
            int maximalniPocetVelicinVeRTU, int maximalniPocetVelicinVeEL3, Boolean systemMaInterniSbernici, Boolean hardwarePristroje, int delkaOkamziteHodnoty, Boolean jePodsystem, Boolean jePristroj,
            Boolean systemRychlyArchiv, Boolean systemDisplay, Boolean jeSystemElcor3)
        {
            this.MajiArchivniNeboOkamzitouHodnotu = majiArchivniNeboOkamzitouHodnotu;
            this.MajiOkamzitouHodnotu = majiOkamzitouHodnotu;
            this.MajiNastavitelnouOkamzitouHodnotu = majiNastavitelnouOkamzitouHodnotu;
            this.MajiBinarniOkamzitouHodnotu = majiBinarniOkamzitouHodnotu;
            this.CitacProCITACESTAT = citacProCITACESTAT;
            this.VelicinaProPRUTOKSTAT = velicinaProPRUTOKSTAT;
            this.VelicinaProDatovyArchiv = velicinaProDatovyArchiv;
            this.VelicinaProDenniArchiv = velicinaProDenniArchiv;
            this.VelicinaProMesicniArchiv = velicinaProMesicniArchiv;
            this.VelicinaProFakturacniArchiv = velicinaProFakturacniArchiv;
            this.VelicinaProExtremniArchiv = velicinaProExtremniArchiv;
            this.Systemy = systemy;
            this.SkutecnaZarizeni = skutecnaZarizeni;
            this.KomunikujiciZarizeni = komunikujiciZarizeni;
            this.VelicinyBezHodnoty = velicinyBezHodnoty;
            this.MetrologickyPristroj = metrologickyPristroj;
            this.MaximalniPocetVelicinVeK4 = maximalniPocetVelicinVeK4;
            this.MaximalniPocetVelicinVeRTU = maximalniPocetVelicinVeRTU;
            this.MaximalniPocetVelicinVeEL3 = maximalniPocetVelicinVeEL3;
            this.SystemMaInterniSbernici = systemMaInterniSbernici;
            this.HardwarePristroje = hardwarePristroje;
            this.DelkaOkamziteHodnoty = delkaOkamziteHodnoty;
            this.JePodsystem = jePodsystem;
            this.JePristroj = jePristroj;
            this.SystemRychlyArchiv = systemRychlyArchiv;
            this.SystemDisplay = systemDisplay;
            this.JeSystemElcor3 = jeSystemElcor3;
        }

        /// <summary>
        /// Builds the text with one string.Concat call. A false flag contributes null, which Concat
        /// treats as an empty string, so only true flags add their label.
        /// MajiNastavitelnouOkamzitouHodnotu, CitacProCITACESTAT, VelicinaProPRUTOKSTAT, the three
        /// maximum counts, SystemMaInterniSbernici, SystemRychlyArchiv and SystemDisplay are not
        /// printed.
        /// </summary>
        public override string ToString()
        {
            // Each of the first three values follows its label directly, with no separator, giving
            // for example Ma okamžitou hodnotuTrue. Lines are joined with CRLF.
            string toRet = string.Concat("Ma archivní /okamžitou hodnotu", MajiArchivniNeboOkamzitouHodnotu.ToString(),
                "\r\nMa okamžitou hodnotu", MajiOkamzitouHodnotu.ToString(),
                "\r\nMa binární okamžitou hodnotu", MajiBinarniOkamzitouHodnotu.ToString(),

                "\r\nVelicina pro",
                VelicinaProDatovyArchiv ? " DA" : null,
                VelicinaProDenniArchiv ? " DP" : null,
                VelicinaProMesicniArchiv ? " MA" : null,
                VelicinaProFakturacniArchiv ? " AB" : null,
                VelicinaProExtremniArchiv ? " X" : null,
                "\r\nDelka OH", DelkaOkamziteHodnoty.ToString(),

                Systemy ? "\r\nJe system (ne pristroj/podsystem)" : null,
                SkutecnaZarizeni ? "\r\nJe zarizeni nebo podsystem" : null,
                KomunikujiciZarizeni ? "\r\nJe zarizeni komunikujici s PC" : null,
                VelicinyBezHodnoty ? "\r\nObchazi hodnotu" : null,
                MetrologickyPristroj ? "\r\nMetrologicky pristroj" : null,
                HardwarePristroje ? "\r\nHWPRISTROJ" : null,
                JePodsystem ? "\r\nJe podsystem" : null,
                JePristroj ? "\r\nJe pristroj" : null,
                JeSystemElcor3 ? "\r\nJe System ELCOR3" : null
            );

            return toRet;
        }
    }
}
