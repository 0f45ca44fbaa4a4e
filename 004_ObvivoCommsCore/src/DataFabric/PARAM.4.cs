/*
 * Builds the list of live values shown for a device from a binary snapshot stream and the
 * parameter tree that describes that device. It first turns the snapshot header into
 * ActualInformation. It then walks the tree's back-reference table, reordered by display order
 * when Umi_ELCOR3 is set, and picks the displayable quantities that have instantaneous values. For
 * each picked node it collects the device order numbers the node depends on, asks JeNemerenoChyba
 * to set not-measured and PSW flags for each, and derives a base status. It then seeks the shared
 * stream to the node's address, reads the value, and applies type-specific status overrides from
 * the snapshot's status list, so a later assignment in a node's pass replaces an earlier one.
 */
using System;
using System.IO;
using System.Linq;

namespace Obvivo.Comms.Core.DataFabric {
    public partial class PARAM
    {
        // Actual load from data stream
        public static ActualStructure CreateActualStructureFromStream(
              System.IO.MemoryStream actualStream
            , TreeStructure treeStructure
            , bool ShortMark)
        {
            // The reader wraps actualStream itself, so every later assignment to
            // actualStream.Position decides where GetValueFull, GetValueRaw, ReadUInt32 and
            // StatDateTime start reading. The reader is created before the guard below, so it
            // exists even when the method returns early.
            var br = new BinaryReader(actualStream);

            // A null tree or a zero-length stream yields a fresh, empty ActualStructure rather
            // than an exception, so callers always get a non-null result they can enumerate.
            if (treeStructure == null || actualStream.Length == 0)
                return new ActualStructure();

            var paramActualStructure = new ActualStructure();

            // ActualInformation
            paramActualStructure.ActualInformation = new ACTUAL_INFORMATION(
                actualStream
              , (int)treeStructure.SystemData.AdrOkamStatusuZarizeniPuvodni
              , treeStructure.ConstParam);

            // Runs right after ActualInformation is built from the same stream, and before any
            // node is processed. Its result is not read directly here, but the status lookups
            // later in the method go through ActualInformation.
            paramActualStructure.ActualInformation.DeserializeChybySystemZarizeni(treeStructure);

            // The node list is cleared so that the selection loop below is the only source of
            // nodes, whatever the constructor may have put there.
            paramActualStructure.Nodes.Clear();
            // The loop counter is declared outside the for statement but is not used after the
            // loop ends.
            int i;
            
            // Velicity
            for (i = 0; i < treeStructure.StrktParametru.ZpetneOdkazy.Odkazy.Length; i++) {
                // By default the back-references are visited in table order. With Umi_ELCOR3 the
                // display-order table remaps the slot. For example, if i is 0 and
                // PolePoradiZobrazeni[0].Poradi is 5, Odkazy[5] is processed first, so node order
                // follows the display order. Poradi must be a valid index into Odkazy or the
                // indexer throws.
                int vsIndex = i;
                if (treeStructure.ConstParam.Umi_ELCOR3)
                    vsIndex = treeStructure.StrktParametru.PoradiZobrazeni.PolePoradiZobrazeni[i].Poradi;
                
                // Every quantity is scanned for every back-reference, so the cost is references
                // times quantities. A quantity is added once for each reference that matches its
                // Typ and Cislo, so repeated references or repeated Typ/Cislo pairs produce
                // repeated nodes.
                foreach (OBJEKTCISLODATA ocd in treeStructure.ListOfVeliciny()) {
                    // The conditions are short-circuited in order. The cast to VELICINADATA for
                    // Bit_Zobrazovat is reached only after the instantaneous-value attribute, type
                    // and number all match. Any failing test skips the quantity.
                    if (!(ocd.Attrib.MajiOkamzitouHodnotu) ||
                        treeStructure.StrktParametru.ZpetneOdkazy.Odkazy[vsIndex].Typ != ocd.Typ ||
                        treeStructure.StrktParametru.ZpetneOdkazy.Odkazy[vsIndex].Cislo != ocd.Cislo ||
                        !((VELICINADATA)ocd).Bit_Zobrazovat) 
                        continue;
                   
                    // Mark uses the quantity's own Oznaceni when ShortMark is true, and the owning
                    // tree node's Mark otherwise. Every node carries the tree's SystemData as
                    // SystemTag.
                    paramActualStructure.Nodes.Add(new ActualNodeStructure
                    {
                        Mark = (ShortMark) 
                               ? ocd.Oznaceni 
                               : ocd.OwnerTreeNodeStructure.Mark,
                        Velicina = (VELICINADATA)ocd,
                        SystemTag = treeStructure.SystemData
                    });
                }
            }

            // Second pass over the selected nodes. Each node first gets a status from device
            // checks, then a stream seek, a value read and possibly a type-specific status
            // override.
            foreach (ActualNodeStructure ans in paramActualStructure.Nodes)
            {
                // This is the device order of the quantity itself. The value -1 survives for types
                // that set nothing in the switch below, and also for types the switch does not
                // list. The analog value branch later uses this number to index the tree's device
                // nodes.
                var PoradiZarizeni = -1;
                // indexB, indexC and indexD hold the device order numbers of up to three
                // quantities this node depends on. Each stays -1 when its dependency does not
                // apply or the referenced object has an unexpected type.
                var indexB = -1;
                var indexC = -1;
                var indexD = -1;

                // These flags are shared by the four JeNemerenoChyba calls through ref, so
                // together they describe the node's own device and all of its dependencies.
                bool NotMeasured = false,
                     BadPSW = false,
                     GoodPSW = false;

                // The first switch only gathers device order numbers; values are read later. Each
                // case casts Velicina to the data class that matches its Typ to reach that class's
                // address fields.
                switch (ans.Velicina.Typ) {
                    case Enums.TYP.ANALOG:
                    case Enums.TYP.BINSTAV:
                    case Enums.TYP.CITAC:
                    case Enums.TYP.PRUTOK:
                    case Enums.TYP.OKNO:
                    case Enums.TYP.ANALOGVYSTUP:
                    case Enums.TYP.BINARVYSTUP:
                    case Enums.TYP.IMPULSVYSTUP:
                    case Enums.TYP.CITACDOUBLE:
                    case Enums.TYP.BINARINT:
                    case Enums.TYP.ANALOGINT:
                    case Enums.TYP.CITACINT:
                    case Enums.TYP.CHYBAZARIZENI:
                    case Enums.TYP.SUMAALARMU:
                    case Enums.TYP.SUMAVOLANI:
                    case Enums.TYP.OKNOTARIF:
                    case Enums.TYP.CITACTARIF:
                    case Enums.TYP.CITACPREPTARIF:
                    case Enums.TYP.CITACROZDIL:
                    case Enums.TYP.CITACPREPROZDIL:
                    case Enums.TYP.VYHREVNOST:
                    case Enums.TYP.ENERGIE:
                    case Enums.TYP.ENERGIENAHR:
                    case Enums.TYP.CITACTARIFDOUBLE:
                    case Enums.TYP.ANALOGSTAT:
                    case Enums.TYP.CITACSTAT:
                    case Enums.TYP.CITACPREPSTAT:
                    case Enums.TYP.PRUTOKSTAT:
                    case Enums.TYP.ANALOGTIMESTAT:
                    case Enums.TYP.PRUTOKTIMESTAT:
                    case Enums.TYP.CITACSTATDOUBLE:
                    case Enums.TYP.HUSTOTA:
                        // These types depend on no other quantity, so only their own device order
                        // is checked.
                        PoradiZarizeni = ans.Velicina.PoradiZarizeni;
                        break;
                    case Enums.TYP.CITACNAHR:
                    case Enums.TYP.CITACNAHRDOUBLE:
                        PoradiZarizeni = ans.Velicina.PoradiZarizeni;
                        // For these counter types the counter-data address adds the device of the
                        // source counter as a second dependency.
                        indexB         = ((CITACNAHRDATA)ans.Velicina)
                                         .AdresaDatCitace.PoradiZarizeni;
                        break;
                    case Enums.TYP.CITACKOR:
                        PoradiZarizeni = ans.Velicina.PoradiZarizeni;
                        indexB         = ((CITACKORDATA)ans.Velicina)
                                        .AdresaDatCitace.PoradiZarizeni;
                        break;
                    // CITACPREP depends on two other quantities: the counter whose data it uses
                    // (indexB) and the conversion data (indexC).
                    case Enums.TYP.CITACPREP:
                        PoradiZarizeni = ans.Velicina.PoradiZarizeni;
                        indexB = ((CITACPREPDATA)ans.Velicina)
                                 .AdresaDatCitace.PoradiZarizeni;
                        indexC = ((CITACPREPDATA)ans.Velicina)
                                 .AdresaDatPrepoctu.PoradiZarizeni;
                        break;
                    case Enums.TYP.CITACPREPNAHR:
                        PoradiZarizeni = ans.Velicina.PoradiZarizeni;
                        var object1 = ((CITACPREPNAHRDATA)ans.Velicina)
                                      .AdresaDatCitace.TypCisloObjekt;
                        // The referenced counter counts only when it is itself a CITACPREPDATA;
                        // its own counter source then becomes indexB. Any other object leaves
                        // indexB at -1.
                        if (object1 is CITACPREPDATA)
                            indexB = ((CITACPREPDATA)object1)
                                     .AdresaDatCitace.PoradiZarizeni;
                        break;
                    // PRUTOKPREP and PRUTOKKOR share PRUTOKPREPDATA, so both take the flow or
                    // counter source as indexB and the conversion data as indexC.
                    case Enums.TYP.PRUTOKPREP:
                    case Enums.TYP.PRUTOKKOR:
                        PoradiZarizeni = ans.Velicina.PoradiZarizeni;
                        indexB = ((PRUTOKPREPDATA)ans.Velicina)
                                 .AdresaDatPrutoku_CitacePrep.PoradiZarizeni;
                        indexC = ((PRUTOKPREPDATA)ans.Velicina)
                                 .AdresaDatPrepoctu.PoradiZarizeni;
                        break;
                    // The temperature source goes to indexB and the pressure source to indexC.
                    case Enums.TYP.KOEFPREP:
                        PoradiZarizeni = ans.Velicina.PoradiZarizeni;
                        indexB = ((KOEFPREPDATA)ans.Velicina)
                                 .AdresaDatTeploty.PoradiZarizeni;
                        indexC = ((KOEFPREPDATA)ans.Velicina)
                                 .AdresaDatTlaku.PoradiZarizeni;
                        break;
                    case Enums.TYP.KOMPRES:
                    case Enums.TYP.KOMPRES_Z:
                    case Enums.TYP.KOMPRES_ZB:
                        PoradiZarizeni = ans.Velicina.PoradiZarizeni;
                        var object2 = ((KOMPRESDATA)ans.Velicina)
                                      .AdresaDatPrepoctu.TypCisloObjekt;
                        // When the conversion data is a KOEFPREPDATA, three devices are checked:
                        // the coefficient's own device (indexB), plus its temperature (indexC) and
                        // pressure (indexD) sources. Otherwise all three stay -1.
                        if (object2 is KOEFPREPDATA)
                        {
                            indexB = ((KOEFPREPDATA)object2).PoradiZarizeni;
                            indexC = ((KOEFPREPDATA)object2)
                                          .AdresaDatTeploty.PoradiZarizeni;
                            indexD = ((KOEFPREPDATA)object2)
                                          .AdresaDatTlaku.PoradiZarizeni;
                        }
                        break;
                    case Enums.TYP.SETPOINT:
                        PoradiZarizeni = ans.Velicina.PoradiZarizeni;
                        var object3 = ((SETPOINTDATA)ans.Velicina)
                                      .AdresaDatVeliciny.TypCisloObjekt;
                        // The switch uses the null-conditional operator, so a setpoint whose
                        // watched object is null matches no case and keeps every dependency at -1.
                        // Types not listed here likewise add nothing.
                        switch (object3?.Typ)
                        {
                            case Enums.TYP.ANALOG:
                            case Enums.TYP.PRUTOK:
                            case Enums.TYP.ANALOGVYSTUP:
                            case Enums.TYP.ANALOGINT:
                                indexB = ((VELICINADATA)object3).PoradiZarizeni;
                                break;
                            // For a watched flow conversion, the flow quantity's device goes to
                            // indexB and its own two sources to indexC and indexD. That is one
                            // level deeper than the direct PRUTOKPREP case above.
                            case Enums.TYP.PRUTOKPREP:
                            case Enums.TYP.PRUTOKKOR:
                                indexB = ((PRUTOKPREPDATA)object3)
                                          .PoradiZarizeni;
                                indexC = ((PRUTOKPREPDATA)object3)
                                         .AdresaDatPrutoku_CitacePrep
                                         .PoradiZarizeni;
                                indexD = ((PRUTOKPREPDATA)object3)
                                         .AdresaDatPrepoctu.PoradiZarizeni;
                                break;
                            case Enums.TYP.KOEFPREP:
                                indexB = ((KOEFPREPDATA)object3)
                                         .PoradiZarizeni;
                                indexC = ((KOEFPREPDATA)object3)
                                        .AdresaDatTeploty.PoradiZarizeni;
                                indexD = ((KOEFPREPDATA)object3)
                                        .AdresaDatTlaku.PoradiZarizeni;
                                break;
                            // A watched timer contributes its own device plus the devices behind
                            // its counting bit and its setting bit. Each of those is used only
                            // when the bit's object is a VELICINADATA.
                            case Enums.TYP.TIMER:
                                indexB = ((TIMERDATA)object3).PoradiZarizeni;
                                var object2SP = ((TIMERDATA)object3)
                                      .AdresaBituCitani.TypCisloObjekt;
                                var object3SP = ((TIMERDATA)object3)
                                      .AdresaBituNastaveni.TypCisloObjekt;
                                if (object2SP is VELICINADATA)
                                    indexC = ((VELICINADATA)object2SP)
                                             .PoradiZarizeni;
                                if (object3SP is VELICINADATA)
                                    indexD = ((VELICINADATA)object3SP)
                                             .PoradiZarizeni;
                                break;
                        }
                        break;
                    // A timer checked directly puts its counting-bit device in indexB and its
                    // setting-bit device in indexC, one slot earlier than in the setpoint case,
                    // and leaves indexD unused.
                    case Enums.TYP.TIMER:
                        PoradiZarizeni = ans.Velicina.PoradiZarizeni;
                        var object1T = ((TIMERDATA)ans.Velicina)
                                       .AdresaBituCitani.TypCisloObjekt;
                        var object2T = ((TIMERDATA)ans.Velicina)
                                       .AdresaBituNastaveni.TypCisloObjekt;
                        if (object1T is VELICINADATA)
                            indexB = ((VELICINADATA)object1T)
                                     .PoradiZarizeni;
                        if (object2T is VELICINADATA)
                            indexC = ((VELICINADATA)object2T)
                                     .PoradiZarizeni;
                        break;
                    // Both binary inputs of a diagnostic quantity are checked only when they
                    // resolve to a VELICINADATA.
                    case Enums.TYP.DIAGNOSTIKA:
                        PoradiZarizeni = ans.Velicina.PoradiZarizeni;
                        var object1D = ((DIAGNOSTIKADATA)ans.Velicina)
                                       .AdresaDatVelicinyBin1.TypCisloObjekt;
                        var object2D = ((DIAGNOSTIKADATA)ans.Velicina)
                                       .AdresaDatVelicinyBin2.TypCisloObjekt;
                        if (object1D is VELICINADATA)
                            indexB = ((VELICINADATA)object1D)
                                     .PoradiZarizeni;
                        if (object2D is VELICINADATA)
                            indexC = ((VELICINADATA)object2D)
                                     .PoradiZarizeni;
                        break;
                    // The types from here to the end of the switch set nothing. Even their own
                    // device order stays -1 before the checks below.
                    case Enums.TYP.TLAKELGAS:
                        break;
                    case Enums.TYP.TEPLOTAELGAS:
                        break;
                    case Enums.TYP.AI7:
                        break;
                    case Enums.TYP.DIO8:
                        break;
                    case Enums.TYP.AO2:
                        break;
                    case Enums.TYP.UPS:
                        break;
                    case Enums.TYP.CTECKAVSTUPU:
                        break;
                    case Enums.TYP.DISPLAY:
                        break;
                    case Enums.TYP.ANALOGINTDOUBLE:
                        break;
                    case Enums.TYP.ROVNICE:
                        break;
                    case Enums.TYP.KONTROLAVSTUPU:
                        break;
                    case Enums.TYP.KODVSTUPU:
                        break;
                    case Enums.TYP.RYCHLYARCHIV:
                        break;
                }

                // The same helper runs once for each collected device order: the quantity's own,
                // then B, C and D. Each call receives the same flag variables by ref. Whatever
                // JeNemerenoChyba does with -1 applies to every slot that was not filled in.
                JeNemerenoChyba(
                      ref NotMeasured
                    , ref GoodPSW
                    , ref BadPSW
                    , PoradiZarizeni
                    , actualStream
                    , treeStructure);

                JeNemerenoChyba(
                      ref NotMeasured
                    , ref GoodPSW
                    , ref BadPSW
                    , indexB
                    , actualStream
                    , treeStructure);

                JeNemerenoChyba(
                      ref NotMeasured
                    , ref GoodPSW
                    , ref BadPSW
                    , indexC
                    , actualStream
                    , treeStructure);

                JeNemerenoChyba(
                      ref NotMeasured
                    , ref GoodPSW
                    , ref BadPSW
                    , indexD
                    , actualStream
                    , treeStructure);

                // The base status has a fixed priority: not measured, then bad PSW, then good PSW,
                // then an output that is not enabled, and finally empty. The analog output tests
                // Bit_PovolitVystup, while the binary and impulse outputs test Bit_VystupPovolen.
                // The type cases below may still replace this status.
                if (NotMeasured)
                    ans.Status = ResourceString.GetString(
                        "actual_event_nomeasure");
                else if (BadPSW)
                    ans.Status = ResourceString.GetString(
                        "actual_event_warning");
                else if (GoodPSW)
                    ans.Status = ResourceString.GetString(
                        "actual_event_warning_warning");
                else if ((ans.Velicina.Typ == Enums.TYP.ANALOGVYSTUP &&
                          !ans.Velicina.Bit_PovolitVystup) ||
                         (ans.Velicina.Typ == Enums.TYP.BINARVYSTUP &&
                          !ans.Velicina.Bit_VystupPovolen) ||
                         (ans.Velicina.Typ == Enums.TYP.IMPULSVYSTUP &&
                          !ans.Velicina.Bit_VystupPovolen))
                    ans.Status = ResourceString.GetString("actual_event_off");
                else
                    ans.Status = string.Empty;

                // Set position in stream
                actualStream.Position = 
                    paramActualStructure.ActualInformation.Cas.Delka 
                    + ans.Velicina.AdrOkam;

                // Get value
                switch (ans.Velicina.Typ) {
                    // Binary types are read from a bit field rather than from the value area, so
                    // this position replaces the one set just above. The byte is at
                    // AdrOkamBinaruStatusuPuvodni + 6 + AdrOkam / 8 and the bit is AdrOkam % 8.
                    // For example, AdrOkam 19 reads the third byte after that base (offset 2) and
                    // masks it with 1 << 3, which is 0x08.
                    case Enums.TYP.BINSTAV:
                    case Enums.TYP.OKNO:
                    case Enums.TYP.BINARVYSTUP:
                    case Enums.TYP.BINARINT:
                    case Enums.TYP.CHYBAZARIZENI:
                    case Enums.TYP.SUMAALARMU:
                    case Enums.TYP.SUMAVOLANI:
                        actualStream.Position =
                           (int)treeStructure.SystemData.AdrOkamBinaruStatusuPuvodni
                           + 6 + ans.Velicina.AdrOkam / 8;

                        if ((actualStream.ReadByte() 
                             & (1 << (ans.Velicina.AdrOkam % 8))) != 0) {
                            ans.Value = true;
                            // ValueString holds a resource key, not translated text. State comes
                            // from the quantity's log text for a set bit (TextProLog1) or a clear
                            // bit (TextProLog0), and casting to VELICINABINDATA assumes every type
                            // in this group is stored as binary data.
                            ans.ValueString = "str_manual_Yes";
                            ans.State = 
                                ((VELICINABINDATA)ans.Velicina).TextProLog1;
                        }
                        else {
                            ans.Value       = false;
                            ans.ValueString = "str_manual_No";
                            ans.State       = 
                                ((VELICINABINDATA)ans.Velicina).TextProLog0;
                        }

                        break;
                    // A setpoint's bit uses the same address formula as the binary types. Unlike
                    // them, its State is a translated resource string rather than a text stored on
                    // the quantity.
                    case Enums.TYP.SETPOINT:
                        actualStream.Position =
                           (int)treeStructure.SystemData.AdrOkamBinaruStatusuPuvodni
                           + 6 + ans.Velicina.AdrOkam / 8;

                        if ((actualStream.ReadByte()
                             & (1 << (ans.Velicina.AdrOkam % 8))) != 0)
                        {
                            ans.Value       = true;
                            ans.ValueString = "str_manual_Yes";
                            ans.State       = ResourceString.GetString("actual_setpoint_owerflow");
                        }
                        else
                        {
                            ans.Value       = false;
                            ans.ValueString = "str_manual_No";
                            ans.State       = ResourceString.GetString("actual_setpoint_notowerflow");
                        }

                        break;
                    // GetValueFull reads at the position set from Cas.Delka plus AdrOkam. With a
                    // Delka of 6 and an AdrOkam of 20, for example, reading starts at byte 26.
                    case Enums.TYP.ANALOG:
                    case Enums.TYP.ANALOGVYSTUP:
                    case Enums.TYP.ANALOGINT:
                        ans.Value = ans.Velicina.GetValueFull(br);
                        ans.ValueString = ViewRound(ans.Value, ans.Velicina);
                        // This looks up the device's attributes by the quantity's own device
                        // order, so that number must be a valid index into the first tree node's
                        // children or the indexer throws.
                        var zarizeniData = treeStructure
                            .Nodes[0].Nodes[PoradiZarizeni].Tag.AttribZarizeni;
                        var statuses = paramActualStructure.ActualInformation.OkamzityStatus;
                        // Only ANALOG gets extra checks here; ANALOGVYSTUP and ANALOGINT keep the
                        // value and the base status.
                        switch (ans.Velicina.Typ) {
                            case Enums.TYP.ANALOG:
                                // Each check compares a status code against which device input
                                // this quantity is: modem battery, battery or pressure. The ifs
                                // all run in sequence, so the last true condition decides. For
                                // example, if both "64V" and "64v" are set and Vstup equals
                                // NapetiBaterieModemu, the result is actual_event_warning_warning.
                                // Any of them also overrides the base status.
                                if (statuses.Stav("64V") && 
                                    zarizeniData.NapetiBaterieModemu == ans.Velicina.Vstup)
                                    ans.Status = ResourceString.GetString(
                                        "actual_event_batterymodem");
                                if (statuses.Stav("64f") &&
                                    zarizeniData.KapacitaBaterieModemu == ans.Velicina.Vstup)
                                    ans.Status = ResourceString.GetString(
                                        "actual_event_batterymodem");
                                if (statuses.Stav("64v") &&
                                    (zarizeniData.NapetiBaterieModemu == ans.Velicina.Vstup 
                                     || zarizeniData.KapacitaBaterieModemu == ans.Velicina.Vstup))
                                    ans.Status = ResourceString.GetString(
                                        "actual_event_warning_warning");

                                if (statuses.Stav("FK") &&
                                    (zarizeniData.NapetiBaterie == ans.Velicina.Vstup 
                                     || zarizeniData.KapacitaBaterie == ans.Velicina.Vstup))
                                    ans.Status = ResourceString.GetString(
                                        "actual_event_warning_warning");

                                if (statuses.Stav("FW") &&
                                    zarizeniData.NapetiBaterie == ans.Velicina.Vstup)
                                    ans.Status = ResourceString.GetString(
                                        "actual_event_warning_warning");
                                if (statuses.Stav("FQ") &&
                                    zarizeniData.KapacitaBaterie == ans.Velicina.Vstup)
                                    ans.Status = ResourceString.GetString(
                                        "actual_event_batterymodem");
                                // The resource key looked up here is the status code itself,
                                // unlike the descriptive keys used around it.
                                if (statuses.Stav("EU") &&
                                    (zarizeniData.NapetiBaterie == ans.Velicina.Vstup || 
                                     zarizeniData.KapacitaBaterie == ans.Velicina.Vstup))
                                    ans.Status = ResourceString.GetString(
                                        "EU");
                                if (statuses.Stav("FQ") &&
                                    (zarizeniData.NapetiBaterie == ans.Velicina.Vstup 
                                     || zarizeniData.KapacitaBaterie == ans.Velicina.Vstup))
                                    ans.Status = ResourceString.GetString(
                                        "actual_event_warning");


                                if (statuses.Stav("GE") && 
                                    zarizeniData.BarTlak == ans.Velicina.Vstup)
                                    ans.Status = ResourceString.GetString(
                                        "actual_event_warning_warning");

                                // These checks apply only to metrological quantities on CORTEX
                                // devices or when iVerzeSW is at least 2. They run after the
                                // battery checks, so a match here wins over them.
                                if ((treeStructure.ConstParam.UmiBytCORTEX || 
                                     treeStructure.ConstParam.iVerzeSW >= 2)
                                    && ans.Velicina.Bit_VelicinaMetrolog)
                                {
                                    // Each Cislo from 3 down to 0 has its own five status codes,
                                    // which map in turn to the keys mpvs, hodnota, interval,
                                    // startstop and cycle. A code can appear under two numbers: ED
                                    // gives cycle for Cislo 2 and startstop for Cislo 0. Only the
                                    // checks whose Cislo matches can fire.
                                    if (statuses.Stav("FN") && 
                                        ans.Velicina.Cislo == 3)
                                        ans.Status = ResourceString.GetString(
                                            "actual_event_startstop_mpvs");
                                    if (statuses.Stav("FO") &&
                                        ans.Velicina.Cislo == 3)
                                        ans.Status = ResourceString.GetString(
                                            "actual_event_startstop_hodnota");
                                    if (statuses.Stav("FP") &&
                                        ans.Velicina.Cislo == 3)
                                        ans.Status = ResourceString.GetString(
                                            "actual_event_startstop_interval");
                                    if (statuses.Stav("EE") &&
                                        ans.Velicina.Cislo == 3)
                                        ans.Status = ResourceString.GetString(
                                            "actual_event_startstop");
                                    if (statuses.Stav("F3") &&
                                        ans.Velicina.Cislo == 3)
                                        ans.Status = ResourceString.GetString(
                                            "actual_event_startstop_cycle");

                                     if (statuses.Stav("ER") &&
                                         ans.Velicina.Cislo == 2)
                                         ans.Status = ResourceString.GetString(
                                             "actual_event_startstop_mpvs");
                                     if (statuses.Stav("ES") &&
                                         ans.Velicina.Cislo == 2)
                                         ans.Status = ResourceString.GetString(
                                             "actual_event_startstop_hodnota");
                                     if (statuses.Stav("ET") &&
                                         ans.Velicina.Cislo == 2)
                                         ans.Status = ResourceString.GetString(
                                             "actual_event_startstop_interval");
                                     if (statuses.Stav("EU") &&
                                         ans.Velicina.Cislo == 2)
                                         ans.Status = ResourceString.GetString(
                                             "actual_event_startstop");
                                     if (statuses.Stav("ED") &&
                                         ans.Velicina.Cislo == 2)
                                         ans.Status = ResourceString.GetString(
                                             "actual_event_startstop_cycle");

                                     if (statuses.Stav("EM") &&
                                         ans.Velicina.Cislo == 1)
                                         ans.Status = ResourceString.GetString(
                                             "actual_event_startstop_mpvs");
                                     if (statuses.Stav("EN") &&
                                         ans.Velicina.Cislo == 1)
                                         ans.Status = ResourceString.GetString(
                                             "actual_event_startstop_hodnota");
                                     if (statuses.Stav("EO") &&
                                         ans.Velicina.Cislo == 1)
                                         ans.Status = ResourceString.GetString(
                                             "actual_event_startstop_interval");
                                     if (statuses.Stav("EK") &&
                                         ans.Velicina.Cislo == 1)
                                         ans.Status = ResourceString.GetString(
                                             "actual_event_startstop");
                                     if (statuses.Stav("E7") &&
                                         ans.Velicina.Cislo == 1)
                                         ans.Status = ResourceString.GetString(
                                             "actual_event_startstop_cycle");
                                     
                                     if (statuses.Stav("EI") &&
                                         ans.Velicina.Cislo == 0)
                                         ans.Status = ResourceString.GetString(
                                             "actual_event_startstop_mpvs");
                                     if (statuses.Stav("EJ") &&
                                         ans.Velicina.Cislo == 0)
                                         ans.Status = ResourceString.GetString(
                                             "actual_event_startstop_hodnota");
                                     if (statuses.Stav("D7") &&
                                         ans.Velicina.Cislo == 0)
                                         ans.Status = ResourceString.GetString(
                                             "actual_event_startstop_interval");
                                     if (statuses.Stav("ED") &&
                                         ans.Velicina.Cislo == 0)
                                         ans.Status = ResourceString.GetString(
                                             "actual_event_startstop");
                                     if (statuses.Stav("E4") &&
                                         ans.Velicina.Cislo == 0)
                                         ans.Status = ResourceString.GetString(
                                             "actual_event_startstop_cycle");
                                }
                                
                                break;
                        }
                        break;
                    // These types take only the read value and its rounded text; they add no
                    // status of their own.
                    case Enums.TYP.KOMPRES:
                    case Enums.TYP.IMPULSVYSTUP:
                    case Enums.TYP.ANALOGINTDOUBLE:
                    case Enums.TYP.CITACROZDIL:
                    case Enums.TYP.CITACPREPROZDIL:
                    case Enums.TYP.KOMPRES_Z:
                    case Enums.TYP.KOMPRES_ZB:
                    case Enums.TYP.VYHREVNOST:
                    case Enums.TYP.HUSTOTA:
                        ans.Value = ans.Velicina.GetValueFull(br);
                        ans.ValueString = ViewRound(ans.Value, ans.Velicina);
                        break;
                    case Enums.TYP.CITAC:
                    case Enums.TYP.CITACPREP:
                    case Enums.TYP.CITACNAHR:
                    case Enums.TYP.CITACPREPNAHR:
                    case Enums.TYP.CITACKOR:
                    case Enums.TYP.CITACDOUBLE:
                    case Enums.TYP.CITACNAHRDOUBLE:
                    case Enums.TYP.CITACINT:
                    case Enums.TYP.CITACTARIF:
                    case Enums.TYP.CITACPREPTARIF:
                    case Enums.TYP.ENERGIE:
                    case Enums.TYP.ENERGIENAHR:
                    case Enums.TYP.CITACTARIFDOUBLE:
                        ans.Value = ans.Velicina.GetValueFull(br);
                        ans.ValueString = ViewRound(ans.Value, ans.Velicina);
                        // Encoder status applies only to CITAC or CITACDOUBLE with a non-zero
                        // TypEncoderu, and only when iVerzeSW is at least 4 or the device is
                        // CORTEX. The type test comes before the cast to CITACDATA, so other
                        // counter types never reach that cast.
                        if ((treeStructure.ConstParam.iVerzeSW >= 4 || 
                             treeStructure.ConstParam.UmiBytCORTEX) &&
                            (ans.Velicina.Typ == Enums.TYP.CITAC ||
                             ans.Velicina.Typ == Enums.TYP.CITACDOUBLE) &&
                            (((CITACDATA)ans.Velicina).TypEncoderu != 0)) {
                            var status = paramActualStructure
                                .ActualInformation
                                .OkamzityStatus
                                .Find("64?");

                            // Find may return null, so both null and a clear flag keep the current
                            // status; a set flag replaces it with the status's own localized name.
                            if (status != null && status.Stav)
                                ans.Status = status.NazevLng;
                        }

                        // The metrological counter check runs after the encoder check, so a Df
                        // match (Cislo 1) or a Di match (Cislo 0) overrides an encoder status.
                        if ((treeStructure.ConstParam.iVerzeSW >= 2 ||
                             treeStructure.ConstParam.UmiBytCORTEX) &&
                             (ans.Velicina.Typ == Enums.TYP.CITAC ||
                              ans.Velicina.Typ == Enums.TYP.CITACDOUBLE) &&
                             (ans.Velicina.Bit_VelicinaMetrolog)) {
                            var status1 = paramActualStructure
                                .ActualInformation
                                .OkamzityStatus
                                .Find("Df");

                            if ((status1 != null && status1.Stav)
                                && ans.Velicina.Cislo == 1)
                                ans.Status = status1.NazevLng;

                            var status0 = paramActualStructure
                                .ActualInformation
                                .OkamzityStatus
                                .Find("Di");

                            if ((status0 != null && status0.Stav)
                                && ans.Velicina.Cislo == 0)
                                ans.Status = status0.NazevLng;
                        }
                        break;
                    case Enums.TYP.ANALOGTIMESTAT:
                    case Enums.TYP.PRUTOKTIMESTAT:
                        ans.Value = ans.Velicina.GetValueFull(br);
                        ans.ValueString = ViewRound(ans.Value, ans.Velicina);
                        // The timestamp is read right after the value as an unsigned count of
                        // seconds since 1 January 2000. A second is 10,000,000 ticks, so a stored
                        // 86400 gives 2 January 2000. Reading the value first matters, because it
                        // positions the reader at the seconds field.
                        ans.TimeStamp = new DATETIMEFabric(new System.DateTime(2000, 1, 1) +
                            new TimeSpan((uint)br.ReadUInt32() * (long)10000000));
                        ans.TimeStampString = ans.TimeStamp.ToString(string.Empty);
                        break;
                    case Enums.TYP.CITACSTAT:
                    case Enums.TYP.CITACPREPSTAT:
                    case Enums.TYP.CITACSTATDOUBLE:
                        // For these types the date is read before the value, the opposite of the
                        // time-stat types above. StatDateTime gets the snapshot time as its
                        // reference and a monthly or daily archive type taken from
                        // Bit_ArchivMesicni.
                        var datetimeStat = ((CITACSTATDATA)ans.Velicina)
                            .StatDateTime(
                                        br
                                      , paramActualStructure
                                              .ActualInformation.Cas
                                              .GetDateTime()
                                      , ((CITACSTATDATA)ans.Velicina)
                                            .Bit_ArchivMesicni
                                            ? Enums.ARCHIVETYPE.MONTH
                                            : Enums.ARCHIVETYPE.DAY);

                        // A missing date becomes DateTime.MinValue inside the timestamp object,
                        // and the display string becomes the key actual_noshow instead of a
                        // formatted date.
                        ans.TimeStamp = new DATETIMEFabric(datetimeStat ?? System.DateTime.MinValue);

                        ans.TimeStampString = datetimeStat.HasValue ? ans.TimeStamp.ToString(string.Empty) : "actual_noshow";

                        ans.Value = ans.Velicina.GetValueFull(br);
                        ans.ValueString = ViewRound(ans.Value, ans.Velicina);
                        break;
                    case Enums.TYP.PRUTOK:
                    case Enums.TYP.PRUTOKPREP:
                    case Enums.TYP.PRUTOKKOR:
                        ans.Value = ans.Velicina.GetValueFull(br);
                        ans.ValueString = ViewRound(ans.Value, ans.Velicina);
                        // Because && binds tighter than ||, this condition means (PRUTOK or
                        // PRUTOKPREP with iVerzeSW at least 2) or CORTEX. On CORTEX devices
                        // PRUTOKKOR therefore enters too, whatever the software version.
                        if ((ans.Velicina.Typ == Enums.TYP.PRUTOK ||
                             ans.Velicina.Typ == Enums.TYP.PRUTOKPREP)
                            && treeStructure.ConstParam.iVerzeSW >= 2 ||
                             treeStructure.ConstParam.UmiBytCORTEX) {
                            // The Cislo 1 codes FS and De are checked only with Umi_ELCOR3. The
                            // Cislo 0 codes EA and EC below apply in every case that reaches this
                            // block, and within each pair the later hodnota check wins over mpvs.
                            if (treeStructure.ConstParam.Umi_ELCOR3) {
                                if (paramActualStructure.ActualInformation.OkamzityStatus.Stav("FS") &&
                                        ans.Velicina.Cislo == 1)
                                    ans.Status = ResourceString.GetString(
                                        "actual_event_startstop_mpvs");
                                if (paramActualStructure.ActualInformation.OkamzityStatus.Stav("De") &&
                                        ans.Velicina.Cislo == 1)
                                    ans.Status = ResourceString.GetString(
                                        "actual_event_startstop_hodnota");
                            }
                            if (paramActualStructure.ActualInformation.OkamzityStatus.Stav("EA") &&
                                    ans.Velicina.Cislo == 0)
                                ans.Status = ResourceString.GetString(
                                    "actual_event_startstop_mpvs");
                            if (paramActualStructure.ActualInformation.OkamzityStatus.Stav("EC") &&
                                    ans.Velicina.Cislo == 0)
                                ans.Status = ResourceString.GetString(
                                    "actual_event_startstop_hodnota");
                        }

                        break;
                    case Enums.TYP.KOEFPREP:
                        ans.Value = ans.Velicina.GetValueFull(br);
                        ans.ValueString = ViewRound(ans.Value, ans.Velicina);
                        // Either status code marks the coefficient with the warning_warning
                        // status, replacing the base status.
                        if (paramActualStructure.ActualInformation.OkamzityStatus.Stav("FM") ||
                            paramActualStructure.ActualInformation.OkamzityStatus.Stav("EH"))
                           ans.Status = ResourceString.GetString("actual_event_warning_warning");
                        break;
                    case Enums.TYP.TIMER:
                        // The timer value is converted to an unsigned integer before it is rounded
                        // for display. Convert.ToUInt32 throws OverflowException for a value
                        // outside the uint range.
                        ans.Value = Convert.ToUInt32(ans.Velicina.GetValueFull(br));
                        ans.ValueString = ViewRound(ans.Value, ans.Velicina);
                        break;
                    case Enums.TYP.DIAGNOSTIKA:
                        // Diagnostics read the raw value, not the full one. The status is reset to
                        // actual_fine, replacing the base status. Any warnings then change it, and
                        // any errors win over warnings because they are checked last.
                        ans.Value = ((DIAGNOSTIKADATA)ans.Velicina).GetValueRaw(br);
                        ans.ValueString = ViewRound(ans.Value, ans.Velicina);
                        ans.Status = ResourceString.GetString("actual_fine");
                        if (paramActualStructure.ActualInformation.OkamzityStatus.warnings.Count > 0)
                           ans.Status = ResourceString.GetString(
                                "actual_event_batterymodem");
                        if (paramActualStructure.ActualInformation.OkamzityStatus.errors.Count > 0)
                            ans.Status = ResourceString.GetString(
                                 "actual_event_warning_warning");
                        break;
                    case Enums.TYP.OKNOTARIF:
                        // The tariff window value is stored as a byte before it is formatted.
                        ans.Value = (byte)ans.Velicina.GetValueFull(br);
                        ans.ValueString = ViewRound(ans.Value, ans.Velicina);
                        break;
                    // From here to the end of the switch, including ANALOGSTAT and PRUTOKSTAT, no
                    // value is read. Value and ValueString keep whatever the node had, and only
                    // the base status applies.
                    case Enums.TYP.TLAKELGAS:
                        break;
                    case Enums.TYP.TEPLOTAELGAS:
                        break;
                    case Enums.TYP.AI7:
                        break;
                    case Enums.TYP.DIO8:
                        break;
                    case Enums.TYP.AO2:
                        break;
                    case Enums.TYP.UPS:
                        break;
                    case Enums.TYP.CTECKAVSTUPU:
                        break;
                    case Enums.TYP.DISPLAY:
                        break;
                    case Enums.TYP.ROVNICE:
                        break;
                    case Enums.TYP.KONTROLAVSTUPU:
                        break;
                    case Enums.TYP.KODVSTUPU:
                        break;
                    case Enums.TYP.RYCHLYARCHIV:
                        break;
                    case Enums.TYP.ANALOGSTAT:
                        break;
                    case Enums.TYP.PRUTOKSTAT:
                        break;
                }
            }

            // The stream is left at wherever the last read ended, and the reader is neither closed
            // nor disposed, so actualStream stays open for the caller.
            return paramActualStructure;
        }
    }
}
