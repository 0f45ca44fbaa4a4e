/*
 * Holds the settings of one device quantity: an input number translated between absolute and
 * device-relative form, archive capability checks, flag properties packed into the single
 * BitControl byte, and its binary layout. The obsolete vstup property maps a relative position to
 * the stored Vstup through per-type offsets from Parent.AttribZarizeni, and it validates occupancy
 * and hardware counts before storing. The MuzeArchivovat getters gate the matching Bit_Archiv flag
 * accessors, and Bit_Archiv dispatches an archive type to one of them. Several flag properties
 * pass the same value to GetBool and SetBool, so they are views of one stored flag.
 */
using System;
using System.IO;
using System.Resources;

namespace Obvivo.Comms.Core.DataFabric
{
    public partial class PARAM
    {
        /// <summary>
        /// Veličina zařízení – číslo vstupu/výstupu, řídicí bity pro archivaci, povolení a zobrazení a její binární podoba.
        /// </summary>
        public partial class VELICINADATA : OBJEKTCISLODATA
        {
            /// <summary>
            /// The getter and setter both choose the offset from Parent.AttribZarizeni by Typ.
            /// CITACPREP and every type not listed keep offset 0, so for them vstup equals Vstup.
            /// </summary>
            [Obsolete("This property is Deprecated. Use Vstup instant vstup.")]
            public byte vstup
            {
                get
                {
                    int ofset = 0;
                    switch (Typ)
                    {
                        case Enums.TYP.ANALOG:
                            ofset = Parent.AttribZarizeni.PosunAnalVstup;
                            break;
                        case Enums.TYP.ANALOGVYSTUP:
                            ofset = Parent.AttribZarizeni.PosunAnalVystup;
                            break;
                        case Enums.TYP.BINSTAV:
                            ofset = Parent.AttribZarizeni.PosunBinVstup;
                            break;
                        case Enums.TYP.BINARVYSTUP:
                            ofset = Parent.AttribZarizeni.PosunBinVystup;
                            break;
                        case Enums.TYP.CITAC:
                        case Enums.TYP.PRUTOK:
                        case Enums.TYP.CITACDOUBLE:
                            ofset = Parent.AttribZarizeni.PosunImpVstup;
                            break;
                        case Enums.TYP.IMPULSVYSTUP:
                            ofset = Parent.AttribZarizeni.PosunImpVystup;
                            break;
                        case Enums.TYP.CITACPREP:
                            break;
                    }
                    // Example: Typ ANALOG with PosunAnalVstup 8 and a stored Vstup of 10 returns
                    // 2.
                    return (byte)(Vstup - ofset);
                }
                set
                {
                    // ofset converts the relative value to the absolute number. poradi is the
                    // first relative position for the type, so value - poradi is the zero-based
                    // index that is tested against the hardware counts below. CITACKOR is not
                    // listed, so both stay 0 for it.
                    int ofset = 0;
                    int poradi = 0;
                    switch (Typ)
                    {
                        case Enums.TYP.ANALOG:
                            ofset = Parent.AttribZarizeni.PosunAnalVstup;
                            poradi = Parent.AttribZarizeni.AnalVstupComboOd;
                            break;
                        case Enums.TYP.ANALOGVYSTUP:
                            ofset = Parent.AttribZarizeni.PosunAnalVystup;
                            poradi = Parent.AttribZarizeni.AnalVystupComboOd;
                            break;
                        case Enums.TYP.BINSTAV:
                            ofset = Parent.AttribZarizeni.PosunBinVstup;
                            poradi = Parent.AttribZarizeni.BinVstupComboOd;
                            break;
                        case Enums.TYP.BINARVYSTUP:
                            ofset = Parent.AttribZarizeni.PosunBinVystup;
                            poradi = Parent.AttribZarizeni.BinVystupComboOd;
                            break;
                        case Enums.TYP.CITAC:
                        case Enums.TYP.PRUTOK:
                        case Enums.TYP.CITACDOUBLE:
                            ofset = Parent.AttribZarizeni.PosunImpVstup;
                            poradi = Parent.AttribZarizeni.ImpVstupComboOd;
                            break;
                        case Enums.TYP.IMPULSVYSTUP:
                            ofset = Parent.AttribZarizeni.PosunImpVystup;
                            poradi = Parent.AttribZarizeni.ImpVystupComboOd;
                            break;
                        case Enums.TYP.CITACPREP:
                            break;
                    }
                    // Runs before VstupVyhovuje on the same tree structure. The check then
                    // receives the absolute number value + ofset, cast to byte, along with this
                    // quantity's type and the parent's type.
                    OwnerTreeStructure.ZjistiObsazeniVstupu(Parent.OwnerTreeNodeStructure.Tag);
                    int nove_cislo = value + ofset;
                    if (!OwnerTreeStructure.VstupVyhovuje((byte)nove_cislo, Typ, Parent.Typ))
                    {
                        // On a failed check the user gets the message under the resource key
                        // STentoVstupVystupJeJiObsazen, and the setter returns with Vstup and
                        // every bit unchanged.
                        CallOnUserRequest(new MyProgressChangedEventArgs(Enums.TYPEMESSAGE.INFORMATION, Enums.TYPEERRORCOMMUNICATION.TEXT_INFORMATION, null, ResourceString.GetString("STentoVstupVystupJeJiObsazen")));
                        return;
                    }
                    // Kontrola indexu
                    if ((Typ == Enums.TYP.BINSTAV && (value - poradi) >= Parent.AttribZarizeni.PocetBinVstup) ||
                       (Typ == Enums.TYP.BINARVYSTUP && (value - poradi) >= Parent.AttribZarizeni.PocetBinVystup) ||
                       ((Typ == Enums.TYP.CITAC || Typ == Enums.TYP.CITACDOUBLE) && (value - poradi) >= Parent.AttribZarizeni.PocetImpVstup) ||
                       (Typ == Enums.TYP.CITACKOR && (value - poradi) >= Constants.DejVlastnostiTypu(Enums.TYP.CITACKOR).MaximalniPocetVelicinVeRTU) ||
                       (Typ == Enums.TYP.IMPULSVYSTUP && (value - poradi) >= Parent.AttribZarizeni.PocetImpVystup) ||
                       (Typ == Enums.TYP.PRUTOK && (value - poradi) >= Parent.AttribZarizeni.PocetPrut) ||
                       (Typ == Enums.TYP.ANALOG && (value - poradi) >= Parent.AttribZarizeni.PocetAnalVstup) ||
                       (Typ == Enums.TYP.ANALOGVYSTUP && (value - poradi) >= Parent.AttribZarizeni.PocetAnalVystup) ||
                       ((Typ == Enums.TYP.ANALOG) && (Parent.Typ == Enums.TYP.AI7A) && ((value - poradi) % 2 == 1))
                         )
                    {
                        // The index value - poradi must be below the device count for the type.
                        // Example: BINSTAV with BinVstupComboOd 1 and PocetBinVstup 8 accepts
                        // value 8 (index 7) and rejects value 9 (index 8). On an AI7A parent, an
                        // analog input at an odd index such as 3 is rejected as well. A rejection
                        // reports this message and returns before anything is stored.
                        CallOnUserRequest(new MyProgressChangedEventArgs(Enums.TYPEMESSAGE.INFORMATION, Enums.TYPEERRORCOMMUNICATION.TEXT_INFORMATION, null, ResourceString.GetString("SNelzeProvestMoNostiHWToNeumoOuji")));
                        return;
                    }
                    // Once the number is accepted, input-kind bits that the new index cannot
                    // support are cleared before Vstup is stored.
                    switch (Typ)
                    {
                        case Enums.TYP.BINSTAV:
                            if ((value - poradi) >= Parent.AttribZarizeni.PocetVstupuNamurVF)
                            {
                                // Bit_VFVstup shares value 32 with the inverted Bit_VystupPovolen,
                                // so clearing it also makes Bit_VystupPovolen read true.
                                Bit_VFVstup = false;
                            }
                            break;
                        case Enums.TYP.CITAC:
                        case Enums.TYP.CITACDOUBLE:
                            // Because && binds tighter than ||, this tests three cases. An encoder
                            // is set and the index reaches PocetEnkoder. No encoder, VF without
                            // Wiegand, and the index reaches PocetVstupuNamurVF. No encoder, VF
                            // with Wiegand, and the index reaches PocetVstupuWiegandVF. Any one of
                            // them resets VF, Wiegand and the encoder type together.
                            if (((CITACDATA)this).TypEncoderu > Enums.TYPENKODERU.NENI && (value - poradi) >= Parent.AttribZarizeni.PocetEnkoder ||
                                (((CITACDATA)this).TypEncoderu == Enums.TYPENKODERU.NENI && Bit_VFVstup && !Bit_SmerWiegand && (value - poradi) >= Parent.AttribZarizeni.PocetVstupuNamurVF) ||
                                (((CITACDATA)this).TypEncoderu == Enums.TYPENKODERU.NENI && Bit_VFVstup && Bit_SmerWiegand && (value - poradi) >= Parent.AttribZarizeni.PocetVstupuWiegandVF)
                               )
                            {// Pokud už není místo na Namur/wiegand vstupech
                                Bit_VFVstup = false;
                                Bit_SmerWiegand = false;
                                ((CITACDATA)this).TypEncoderu = Enums.TYPENKODERU.NENI;
                            }
                            // Example: index 3 clears Bit_SmerWiegand, and index 2 leaves it as it
                            // is. The flag shares value 64 with Bit_Nepretacet, Bit_Aktivni and
                            // Bit_MaOkamHodnotu, so those views are cleared too.
                            if ((value - poradi) % 2 == 1) Bit_SmerWiegand = false; // Wiegand jde jenom na prvních citačích(navíc tyto se neliší v logice od NAMURu)
                            // Both helpers run after the flags are adjusted but while Vstup still
                            // holds the previous number, because the assignment comes only after
                            // the switch.
                            ExistujeParovyCitacSmerPrutok(this, true);
                            ExistujeParovyCitacSmerCitac(this as CITACDATA, true);
                            break;
                        case Enums.TYP.PRUTOK:
                            // The same three cases as for the counters, applied through the
                            // PRUTOKDATA encoder type.
                            if (((PRUTOKDATA)this).TypEncoderu > Enums.TYPENKODERU.NENI && (value - poradi) >= Parent.AttribZarizeni.PocetEnkoder ||
                                (((PRUTOKDATA)this).TypEncoderu == Enums.TYPENKODERU.NENI && Bit_VFVstup && !Bit_SmerWiegand && (value - poradi) >= Parent.AttribZarizeni.PocetVstupuNamurVF) ||
                                (((PRUTOKDATA)this).TypEncoderu == Enums.TYPENKODERU.NENI && Bit_VFVstup && Bit_SmerWiegand && (value - poradi) >= Parent.AttribZarizeni.PocetVstupuWiegandVF)
                               )
                            {// Pokud už není místo na Namur/wiegand vstupech
                                Bit_VFVstup = false;
                                Bit_SmerWiegand = false;
                                ((PRUTOKDATA)this).TypEncoderu = Enums.TYPENKODERU.NENI;
                            }
                            if ((value - poradi) % 2 == 1) Bit_SmerWiegand = false; // Wiegand jde jenom na prvních citačích(navíc tyto se neliší v logice od NAMURu)
                            ExistujeParovyCitacSmerPrutok(this, true);
                            // this as CITACDATA gives null when this quantity is not a CITACDATA,
                            // and that null is what the helper then receives.
                            ExistujeParovyCitacSmerCitac(this as CITACDATA, true);
                            break;
                        case Enums.TYP.CITACPREP:
                            break;
                    }
                    // Stores the absolute number. With ofset 8, value 2 becomes Vstup 10, which
                    // the getter turns back into 2.
                    Vstup = (byte)(value + ofset);
                }
            }

            /// <summary>
            /// Zjistí zda může archivovat okamžitý a archivy výůučasně
            /// </summary>
            public bool MuzeArchivovatBinar
            {
                get
                {
                    // KODVSTUPU can always use the binary archive; every other type follows its
                    // Attrib flag.
                    return (Typ == Enums.TYP.KODVSTUPU) ? true : Attrib.MajiBinarniOkamzitouHodnotu;
                }
            }

            /// <summary>
            /// Zjistí zda může archivovat nebo používat datový archiv
            /// </summary>
            public bool MuzeArchivovatDatovy
            {
                get
                {
                    // For the two difference-counter types the Attrib flag is not consulted. Only
                    // a CITACROZDILDATA whose Rozdil is DATOVY qualifies, so with its single
                    // Rozdil value at most one of the datový, denní and měsíční checks is true.
                    return (Enums.In(Typ, Enums.TYP.CITACROZDIL, Enums.TYP.CITACPREPROZDIL)) ?
                            (this is CITACROZDILDATA && ((CITACROZDILDATA)this).Rozdil == Enums.Rozdil.DATOVY) : Attrib.VelicinaProDatovyArchiv;
                }
            }

            /// <summary>
            /// Zjistí zda může archivovat nebo používat denní archiv
            /// </summary>
            public bool MuzeArchivovatDenni
            {
                get
                {
                    // Same rule as MuzeArchivovatDatovy, but it requires Rozdil DENNI.
                    return (Enums.In(Typ, Enums.TYP.CITACROZDIL, Enums.TYP.CITACPREPROZDIL)) ?
                            (this is CITACROZDILDATA && ((CITACROZDILDATA)this).Rozdil == Enums.Rozdil.DENNI) : Attrib.VelicinaProDenniArchiv;
                }
            }

            /// <summary>
            /// Zjistí zda může archivovat nebo používat měsiční archiv
            /// </summary>
            public bool MuzeArchivovatMesicni
            {
                get
                {
                    // Same rule as MuzeArchivovatDatovy, but it requires Rozdil MESICNI.
                    return (Enums.In(Typ, Enums.TYP.CITACROZDIL, Enums.TYP.CITACPREPROZDIL)) ?
                            (this is CITACROZDILDATA && ((CITACROZDILDATA)this).Rozdil == Enums.Rozdil.MESICNI) : Attrib.VelicinaProMesicniArchiv;
                }
            }

            /// <summary>
            /// Zjistí zda může archivovat nebo používat Extrémní archiv
            /// </summary>
            public bool MuzeArchivovatExtrem { get { return Attrib.VelicinaProExtremniArchiv; } }

            /// <summary>
            /// Zjistí zda může archivovat nebo používat Fakturační archiv
            /// </summary>
            public bool MuzeArchivovatFakturacni { get { return Attrib.VelicinaProFakturacniArchiv; } }
            /// <summary>
            /// Returns false when Parent is null; otherwise it is true only for the listed parent
            /// types. Bit_Archiv does not consult it.
            /// </summary>
            public bool MuzeArchivovatRychly() { return (Parent != null) && Enums.In(Parent.Typ, Enums.TYP.TLAKELGAS, Enums.TYP.DIFTLAKELGAS, Enums.TYP.KOMBICIDLOELGAS, Enums.TYP.TEPLOTAELGAS, Enums.TYP.TEPLOTA_4W); }

            /// <summary>
            /// Zjistí zda může archivovat nebo používat Statusový archiv
            /// </summary>
            public bool MuzeArchivovatStatus { get { return Enums.In(Typ, Enums.TYP.SETPOINT); } }

            /// <summary>
            /// Bit_Archiv
            /// </summary>
            /// <param name="archiv">Archiv</param>
            /// <returns>Bool</returns>
            public bool Bit_Archiv(Enums.ARCHIVETYPE archiv)
            {
                // Routes an archive type to its flag; archive types that are not listed give
                // false.
                switch (archiv)
                {
                    case Enums.ARCHIVETYPE.ARCHIVBINARNI:
                        return Bit_ArchivBinarni;
                    case Enums.ARCHIVETYPE.ARCHIVDATOVY:
                        return Bit_ArchivDatovy;
                    case Enums.ARCHIVETYPE.ARCHIVDENNI:
                        return Bit_ArchivDenni;
                    case Enums.ARCHIVETYPE.ARCHIVMESICNI:
                        return Bit_ArchivMesicni;
                    case Enums.ARCHIVETYPE.ARCHIVEXTREMU:
                        return Bit_ArchivExtrem;
                    case Enums.ARCHIVETYPE.ARCHIVFAKTURACNI:
                        return Bit_ArchivFakturacni;
                    case Enums.ARCHIVETYPE.ARCHIVSTATUSU:
                        // The status archive does not use Bit_ArchivStatus. It is on only for
                        // CITAC, CITACDOUBLE and CITACPREP quantities whose metrological flag is
                        // set.
                        return Enums.In(Typ, Enums.TYP.CITAC, Enums.TYP.CITACDOUBLE, Enums.TYP.CITACPREP) && Bit_VelicinaMetrolog;
                    case Enums.ARCHIVETYPE.ARCHIVRYCHLY1:
                    case Enums.ARCHIVETYPE.ARCHIVRYCHLY2:
                        // A fast archive matches only a RYCHLYARCHIV quantity whose Cislo equals
                        // the archive type's value minus 6.
                        return Typ == Enums.TYP.RYCHLYARCHIV && Cislo == (byte)(archiv - 6);
                    default:
                        return false;
                }
            }

            /// <summary>
            /// Zjistí zda velič. archivuje.
            /// </summary>
            public bool Bit_Archivovat
            {
                get
                {
                    // Value 1 is also read by Bit_ArchivBinarni, and by Bit_ArchivDatovy for
                    // non-binary types, so these properties share one stored flag. This one skips
                    // every capability check.
                    return GetBool(BitControl, 1);
                }
                set
                {
                    BitControl = SetBool(BitControl, 1, value);
                }
            }

            /// <summary>
            /// Zjistí zda velič. archivuje binární.
            /// </summary>
            public bool Bit_ArchivBinarni
            {
                get
                {
                    // Reads false whenever MuzeArchivovatBinar is false, even if the shared flag
                    // is set.
                    return (MuzeArchivovatBinar && GetBool(BitControl, 1));
                }
                set
                {
                    // When binary archiving is not allowed, the write is dropped without any
                    // notice.
                    if (MuzeArchivovatBinar)
                        BitControl = SetBool(BitControl, 1, value);
                }
            }

            /// <summary>
            /// Zjistí zda velič. archivuje datový.
            /// </summary>
            public bool Bit_ArchivDatovy
            {
                get
                {
                    if (MuzeArchivovatDatovy)
                    {
                        // Binary-like types keep the datový flag under value 2, which
                        // Bit_ArchivDenni also uses; every other type uses value 1, shared with
                        // Bit_Archivovat. So a BINSTAV quantity able to use both archives cannot
                        // hold different datový and denní settings.
                        if (Enums.In(Typ, Enums.TYP.BINSTAV, Enums.TYP.BINARINT, Enums.TYP.BINARVYSTUP, Enums.TYP.CHYBAZARIZENI, Enums.TYP.OKNO, Enums.TYP.SUMAALARMU, Enums.TYP.SUMAVOLANI, Enums.TYP.SETPOINT, Enums.TYP.KODVSTUPU))
                            return GetBool(BitControl, 2);
                        else
                            return GetBool(BitControl, 1);
                    }
                    else return false;
                }
                set
                {
                    if (MuzeArchivovatDatovy)
                    {
                        // The type list must stay identical to the getter's, or a written flag
                        // would be read back from another value.
                        if (Enums.In(Typ, Enums.TYP.BINSTAV, Enums.TYP.BINARINT, Enums.TYP.BINARVYSTUP, Enums.TYP.CHYBAZARIZENI, Enums.TYP.OKNO, Enums.TYP.SUMAALARMU, Enums.TYP.SUMAVOLANI, Enums.TYP.SETPOINT, Enums.TYP.KODVSTUPU))
                            BitControl = SetBool(BitControl, 2, value);
                        else
                            BitControl = SetBool(BitControl, 1, value);
                    }
                }
            }

            /// <summary>
            /// Zjistí zda velič. archivuje denní.
            /// </summary>
            public bool Bit_ArchivDenni
            {
                get
                {
                    return (MuzeArchivovatDenni && GetBool(BitControl, 2));
                }
                set
                {
                    if (MuzeArchivovatDenni)
                        BitControl = SetBool(BitControl, 2, value);
                }
            }

            /// <summary>
            /// Zjistí zda velič. archivuje měsíční.
            /// </summary>
            public bool Bit_ArchivMesicni
            {
                get
                {
                    // Value 4 is used only by this flag in this class.
                    return (MuzeArchivovatMesicni && GetBool(BitControl, 4));
                }
                set
                {
                    if (MuzeArchivovatMesicni)
                        BitControl = SetBool(BitControl, 4, value);
                }
            }

            /// <summary>
            /// Zjistí zda velič. archivuje extrémní.
            /// </summary>
            public bool Bit_ArchivExtrem
            {
                get
                {
                    // Value 8 also backs Bit_ArchivFakturacni, Bit_ArchivStatus and
                    // Bit_NovyCitacRozdil. Each view reads it only when its own check allows, but
                    // writing any of them changes the same stored flag.
                    return (MuzeArchivovatExtrem && GetBool(BitControl, 8));
                }
                set
                {
                    if (MuzeArchivovatExtrem)
                        BitControl = SetBool(BitControl, 8, value);
                }
            }

            /// <summary>
            /// Zjistí zda velič. archivuje fakturační.
            /// </summary>
            public bool Bit_ArchivFakturacni
            {
                get
                {
                    return (MuzeArchivovatFakturacni && GetBool(BitControl, 8));
                }
                set
                {
                    if (MuzeArchivovatFakturacni)
                        BitControl = SetBool(BitControl, 8, value);
                }
            }

            /// <summary>
            /// Zjistí zda velič. archivuje Status.
            /// </summary>
            public bool Bit_ArchivStatus
            {
                get
                {
                    return (MuzeArchivovatStatus && GetBool(BitControl, 8));
                }
                set
                {
                    if (MuzeArchivovatStatus)
                        BitControl = SetBool(BitControl, 8, value);
                }
            }

            /// <summary>
            /// Bit nového rozdílového čítače, platný jen pokud to zařízení umí.
            /// </summary>
            public bool Bit_NovyCitacRozdil
            {
                get
                {
                    // The ?. chain with ?? false makes a missing OwnerTreeStructure or ConstParam
                    // read as unsupported instead of throwing.
                    return ((OwnerTreeStructure?.ConstParam?.UmiNovyCitacRozdil??false) && GetBool(BitControl, 8));
                }
                set
                {
                    if ((OwnerTreeStructure?.ConstParam?.UmiNovyCitacRozdil??false))
                        BitControl = SetBool(BitControl, 8, value);
                }
            }

            /// <summary>
            /// Povolení výstupu; u analogového výstupu se použije jeho vlastní bit povolení.
            /// </summary>
            public bool Bit_PovolitVystup
            {
                get
                {
                    // ANALOGVYSTUP quantities are cast to ANALOGDATA and use Bit_VystupPovolen2;
                    // every other type uses the inverted value-32 flag.
                    if (Typ == Enums.TYP.ANALOGVYSTUP)
                        return ((ANALOGDATA)this).Bit_VystupPovolen2;
                    else
                        return Bit_VystupPovolen;
                }
                set
                {
                    if (Typ == Enums.TYP.ANALOGVYSTUP)
                        ((ANALOGDATA)this).Bit_VystupPovolen2 = value;
                    else
                        Bit_VystupPovolen = value;
                }
            }

            /// <summary>
            /// Zjistí zda velič. je metrologická.
            /// </summary>
            public bool Bit_VelicinaMetrolog
            {
                get
                {
                    return GetBool(BitControl, 16);
                }
                set
                {
                    BitControl = SetBool(BitControl, 16, value);
                }
            }

            /// <summary>
            /// Určuje zda je vstup VF (Namur/Wiegand).
            /// </summary>
            public bool Bit_VFVstup
            {
                get
                {
                    // Value 32 also backs Bit_VystupPovolen in inverted form, so a set VF input
                    // reads as output not enabled.
                    return GetBool(BitControl, 32);
                }
                set
                {
                    BitControl = SetBool(BitControl, 32, value);
                }
            }

            /// <summary>
            /// zjištění jestli velič. povoluje výstup.
            /// </summary>
            public bool Bit_VystupPovolen
            {
                get
                {
                    // Stored inverted: enabling writes false to value 32, so a BitControl of 0
                    // reads as enabled.
                    return !GetBool(BitControl, 32);
                }
                set
                {
                    BitControl = SetBool(BitControl, 32, !value);
                }
            }

            /// <summary>
            /// Zjistí zda velič. nepretáčí.
            /// </summary>
            public bool Bit_Nepretacet
            {
                get
                {
                    // Value 64 backs Bit_Nepretacet, Bit_SmerWiegand, Bit_Aktivni and
                    // Bit_MaOkamHodnotu alike, so writing any of them changes all four.
                    return GetBool(BitControl, 64);
                }
                set
                {
                    BitControl = SetBool(BitControl, 64, value);
                }
            }

            /// <summary>
            /// Pokud se jedná o VF vstup tento bit určuje zda se jedná o podporovanej Wiegand či NAMUR
            /// </summary>
            public bool Bit_SmerWiegand
            {
                get
                {
                    return GetBool(BitControl, 64);
                }
                set
                {
                    BitControl = SetBool(BitControl, 64, value);
                }
            }

            /// <summary>
            /// Zjistí zda je velič. aktivní.
            /// </summary>
            public bool Bit_Aktivni
            {
                get
                {
                    return GetBool(BitControl, 64);
                }
                set
                {
                    BitControl = SetBool(BitControl, 64, value);
                }
            }

            /// <summary>
            /// Určuje zda je velič. mapovaná v okamžotých hodnotách.
            /// </summary>
            public bool Bit_MaOkamHodnotu
            {
                get
                {
                    return GetBool(BitControl, 64);
                }
                set
                {
                    BitControl = SetBool(BitControl, 64, value);
                }
            }

            /// <summary>
            /// Zjistí zda se velič. zobrazuje.
            /// </summary>
            public bool Bit_Zobrazovat
            {
                get
                {
                    // Value 128 is used only by this flag in this class.
                    return GetBool(BitControl, 128);
                }
                set
                {
                    BitControl = SetBool(BitControl, 128, value);
                }
            }

            /// <summary>
            /// Deserializuje tuto propiertu.
            /// </summary>
            /// <param name="memStream">Stream</param>
            /// <returns>offset v poli bajtů</returns>
            public override long Deserialize(MemoryStream memStream)
            {
                BinaryReader reader = new BinaryReader(memStream);
                // Align runs before any read, because NazevRaw is later read by its current
                // Length.
                Align();
                // The base fields come first. The reader then continues from where
                // base.Deserialize left the stream position.
                base.Deserialize(memStream);
                // The fixed part after the base is two UInt16 values, two bytes and two UInt16
                // values: 10 bytes in all, little-endian as BinaryReader reads them.
                IDVDatabazi = reader.ReadUInt16();
                AdrOkam = reader.ReadUInt16();
                VstupHW = reader.ReadByte();
                // BitControl holds every Bit_ flag of this class, so all of those properties
                // reflect this one byte once it is loaded.
                BitControl = reader.ReadByte();
                PoradiZarizeni = reader.ReadUInt16();
                AdrOkamPodsys = reader.ReadUInt16();
                // ReadBytes returns fewer bytes if the stream ends early, and the shorter array
                // then replaces NazevRaw.
                NazevRaw = reader.ReadBytes(NazevRaw.Length);
                // The returned position is where a subclass continues reading its own fields.
                return memStream.Position;
            }

            /// <summary>
            /// Serializuje tuto propiertu.
            /// </summary>
            /// <param name="memStream">Stream</param>
            /// <returns>offset v poli bajtů</returns>
            public override MemoryStream Serialize(MemoryStream memStream)
            {
                BinaryWriter writer = new BinaryWriter(memStream);
                // Align runs before writing, so NazevRaw has the length that Deserialize reads
                // back.
                Align();
                base.Serialize(memStream);
                // The field order mirrors Deserialize exactly; changing one side without the other
                // shifts every following field.
                writer.Write(IDVDatabazi);
                writer.Write(AdrOkam);
                writer.Write(VstupHW);
                writer.Write(BitControl);
                writer.Write(PoradiZarizeni);
                writer.Write(AdrOkamPodsys);
                writer.Write(NazevRaw);
                // Called only after the last field, NazevRaw, is in the stream; subclasses call it
                // again after their own fields.
                ZapisDelku(memStream);
                return memStream;
            }
        }
    }
}
