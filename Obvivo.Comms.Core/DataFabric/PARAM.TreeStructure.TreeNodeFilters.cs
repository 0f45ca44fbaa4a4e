/*
 * Boolean predicates that classify nodes of the parameter tree, each answering from the node's tag
 * Typ, from its parent's tag, or from fields reached by casting the tag to a concrete data class.
 * The members split into tests of a node's parent and tests of the node itself;
 * IsCorrectedFlowObject alone takes object data instead of a node. Parent tests return false when
 * Parent is null, but the node and its Tag are never null-checked, so callers must pass a node
 * with a tag. Node tests check Typ before each cast, and first-input and second-input variants
 * differ only in comparing Vstup to 0 or to 1.
 */
using System.Resources;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Cryptography;
using System.Runtime.InteropServices;

namespace Obvivo.Comms.Core.DataFabric
{
    public partial class PARAM
    {
        public partial class TreeStructure
        {
            private sealed partial class TreeNodeFilters
            {
                /// <summary>
                /// True when the parent's tag Typ is one of the five listed values; ENCODER_NAMUR3
                /// and EXT1 also appear in the encoder list below, so an EXT1 parent satisfies both
                /// this test and IsParentEncoderForFirstInput.
                /// </summary>
                internal bool IsParentMelcorOrNamurHardware(PARAM.TreeNodeStructure node)
                {
                    // A root node has no parent and is reported as false rather than dereferencing
                    // null.
                    if (node.Parent == null)
                        return false;
                    return Enums.In<Enums.TYP>(node.Parent.Tag.Typ, new Enums.TYP[]
                    {
                        Enums.TYP.HWMELCOR2,
                        Enums.TYP.HWMAXELCOR2,
                        Enums.TYP.ENCODER_NAMUR,
                        Enums.TYP.ENCODER_NAMUR3,
                        Enums.TYP.EXT1
                    });
                }

                /// <summary>
                /// Accepts only CITACDATA or PRUTOKDATA tags whose TypEncoderu is GWF_SCR and whose
                /// Vstup is 0; any other tag class yields false.
                /// </summary>
                internal bool IsGwfScrOnFirstInput(PARAM.TreeNodeStructure node)
                {
                    // The is-check before each cast keeps a tag of another class from throwing
                    // here.
                    bool isGwfScr = (node.Tag is PARAM.CITACDATA && ((PARAM.CITACDATA)node.Tag).TypEncoderu == Enums.TYPENKODERU.GWF_SCR)
                        || (node.Tag is PARAM.PRUTOKDATA && ((PARAM.PRUTOKDATA)node.Tag).TypEncoderu == Enums.TYPENKODERU.GWF_SCR);
                    // Because && short-circuits, the VELICINADATA cast runs only after isGwfScr is
                    // true, that is, only on a CITACDATA or PRUTOKDATA tag.
                    return isGwfScr && ((PARAM.VELICINADATA)node.Tag).Vstup == 0;
                }

                /// <summary>
                /// True only when the direct parent is tagged VYPOCTY; grandparents are not
                /// examined, so a node nested deeper under a VYPOCTY node gives false.
                /// </summary>
                internal bool IsUnderCalculationsForEnergy(PARAM.TreeNodeStructure node)
                {
                    PARAM.TreeNodeStructure parent = node.Parent;
                    if (parent == null)
                        return false;
                    return parent.Tag.Typ == Enums.TYP.VYPOCTY;
                }

                /// <summary>
                /// Matches either of the two energy types, ENERGIE or ENERGIENAHR.
                /// </summary>
                internal bool IsEnergy(PARAM.TreeNodeStructure node)
                {
                    return Enums.In<Enums.TYP>(node.Tag.Typ, new Enums.TYP[]
                    {
                        Enums.TYP.ENERGIE,
                        Enums.TYP.ENERGIENAHR
                    });
                }

                /// <summary>
                /// Same test as IsUnderCalculationsForEnergy: a non-null parent tagged VYPOCTY.
                /// </summary>
                internal bool IsUnderCalculationsForHeatingValue(PARAM.TreeNodeStructure node)
                {
                    PARAM.TreeNodeStructure parent = node.Parent;
                    if (parent == null)
                        return false;
                    return parent.Tag.Typ == Enums.TYP.VYPOCTY;
                }

                /// <summary>
                /// A one-element list, so this equals a direct comparison of Typ with VYHREVNOST.
                /// </summary>
                internal bool IsHeatingValue(PARAM.TreeNodeStructure node)
                {
                    return Enums.In<Enums.TYP>(node.Tag.Typ, new Enums.TYP[]
                    {
                        Enums.TYP.VYHREVNOST
                    });
                }

                /// <summary>
                /// Same parent test as the other VYPOCTY checks.
                /// </summary>
                internal bool IsUnderCalculationsForDensity(PARAM.TreeNodeStructure node)
                {
                    PARAM.TreeNodeStructure parent = node.Parent;
                    if (parent == null)
                        return false;
                    return parent.Tag.Typ == Enums.TYP.VYPOCTY;
                }

                /// <summary>
                /// Single-value check against HUSTOTA.
                /// </summary>
                internal bool IsDensity(PARAM.TreeNodeStructure node)
                {
                    return Enums.In<Enums.TYP>(node.Tag.Typ, new Enums.TYP[]
                    {
                        Enums.TYP.HUSTOTA
                    });
                }

                /// <summary>
                /// Same parent test as the other VYPOCTY checks.
                /// </summary>
                internal bool IsUnderCalculationsForCompressibility(PARAM.TreeNodeStructure node)
                {
                    PARAM.TreeNodeStructure parent = node.Parent;
                    if (parent == null)
                        return false;
                    return parent.Tag.Typ == Enums.TYP.VYPOCTY;
                }

                /// <summary>
                /// Requires both the KOEFPREP type and a set ModVypoctuKompres flag; a KOEFPREP
                /// node with the flag cleared returns false.
                /// </summary>
                internal bool IsCompressibilityFactor(PARAM.TreeNodeStructure node)
                {
                    if (!Enums.In<Enums.TYP>(node.Tag.Typ, new Enums.TYP[]
                    {
                        Enums.TYP.KOEFPREP
                    }))
                        return false;
                    // The cast is reached only after the Typ check passed, so it applies solely to
                    // KOEFPREP-tagged nodes.
                    return ((PARAM.KOEFPREPDATA)node.Tag).ModVypoctuKompres;
                }

                /// <summary>
                /// Same parent test as the other VYPOCTY checks.
                /// </summary>
                internal bool IsUnderCalculationsForCorrectedCounterFirstInput(PARAM.TreeNodeStructure node)
                {
                    PARAM.TreeNodeStructure parent = node.Parent;
                    if (parent == null)
                        return false;
                    return parent.Tag.Typ == Enums.TYP.VYPOCTY;
                }

                /// <summary>
                /// Follows the counter address stored in a CITACKOR tag to the referenced counter
                /// object and checks that it sits on input 0.
                /// </summary>
                internal bool IsCorrectedCounterOnFirstInput(PARAM.TreeNodeStructure node)
                {
                    if (!Enums.In<Enums.TYP>(node.Tag.Typ, new Enums.TYP[]
                    {
                        Enums.TYP.CITACKOR
                    }))
                        return false;
                    // Safe to reach only after the CITACKOR check above; the cast depends on that
                    // order.
                    PARAM.CITACKORDATA data = (PARAM.CITACKORDATA)node.Tag;
                    // The referenced object must be a CITAC or CITACDOUBLE; an address pointing at
                    // any other type returns false before the VELICINADATA cast.
                    if (!Enums.In<Enums.TYP>(data.AdresaDatCitace.Typ, new Enums.TYP[]
                    {
                        Enums.TYP.CITAC,
                        Enums.TYP.CITACDOUBLE
                    }))
                        return false;
                    // Example: a CITACKOR node whose address Typ is CITACDOUBLE and whose
                    // referenced object has Vstup 1 gives false here and true in the second-input
                    // variant; Vstup values other than 0 and 1 satisfy neither.
                    return ((PARAM.VELICINADATA)data.AdresaDatCitace.TypCisloObjekt).Vstup == 0;
                }

                /// <summary>
                /// Same parent test as the other VYPOCTY checks.
                /// </summary>
                internal bool IsUnderCalculationsForCorrectedCounterSecondInput(PARAM.TreeNodeStructure node)
                {
                    PARAM.TreeNodeStructure parent = node.Parent;
                    if (parent == null)
                        return false;
                    return parent.Tag.Typ == Enums.TYP.VYPOCTY;
                }

                /// <summary>
                /// Identical to IsCorrectedCounterOnFirstInput except for the final Vstup
                /// comparison with 1.
                /// </summary>
                internal bool IsCorrectedCounterOnSecondInput(PARAM.TreeNodeStructure node)
                {
                    if (!Enums.In<Enums.TYP>(node.Tag.Typ, new Enums.TYP[]
                    {
                        Enums.TYP.CITACKOR
                    }))
                        return false;
                    PARAM.CITACKORDATA data = (PARAM.CITACKORDATA)node.Tag;
                    if (!Enums.In<Enums.TYP>(data.AdresaDatCitace.Typ, new Enums.TYP[]
                    {
                        Enums.TYP.CITAC,
                        Enums.TYP.CITACDOUBLE
                    }))
                        return false;
                    // The referenced counter object, not the CITACKOR node, supplies the input
                    // number.
                    return ((PARAM.VELICINADATA)data.AdresaDatCitace.TypCisloObjekt).Vstup == 1;
                }

                /// <summary>
                /// Reads the HardwarePristroje attribute flag of the parent's tag rather than
                /// testing its Typ.
                /// </summary>
                internal bool IsParentDeviceHardwareForFirstInput(PARAM.TreeNodeStructure node)
                {
                    if (node.Parent == null)
                        return false;
                    return node.Parent.Tag.Attrib.HardwarePristroje;
                }

                /// <summary>
                /// The tag itself must be CITACDOUBLE; its own Vstup, not a referenced object's,
                /// selects the input.
                /// </summary>
                internal bool IsDoubleCounterOnFirstInput(PARAM.TreeNodeStructure node)
                {
                    if (!Enums.In<Enums.TYP>(node.Tag.Typ, new Enums.TYP[]
                    {
                        Enums.TYP.CITACDOUBLE
                    }))
                        return false;
                    // Vstup 0 here; the second-input variant uses 1.
                    return ((PARAM.VELICINADATA)node.Tag).Vstup == 0;
                }

                /// <summary>
                /// Same body as IsParentDeviceHardwareForFirstInput; the input is decided by the
                /// node test, not by this parent test.
                /// </summary>
                internal bool IsParentDeviceHardwareForSecondInput(PARAM.TreeNodeStructure node)
                {
                    if (node.Parent == null)
                        return false;
                    return node.Parent.Tag.Attrib.HardwarePristroje;
                }

                /// <summary>
                /// Same as IsDoubleCounterOnFirstInput but requires Vstup 1.
                /// </summary>
                internal bool IsDoubleCounterOnSecondInput(PARAM.TreeNodeStructure node)
                {
                    if (!Enums.In<Enums.TYP>(node.Tag.Typ, new Enums.TYP[]
                    {
                        Enums.TYP.CITACDOUBLE
                    }))
                        return false;
                    return ((PARAM.VELICINADATA)node.Tag).Vstup == 1;
                }

                /// <summary>
                /// Uses the same four types as IsEncoderHardware, applied to the parent instead of
                /// the node.
                /// </summary>
                internal bool IsParentEncoderForFirstInput(PARAM.TreeNodeStructure node)
                {
                    if (node.Parent == null)
                        return false;
                    return Enums.In<Enums.TYP>(node.Parent.Tag.Typ, new Enums.TYP[]
                    {
                        Enums.TYP.ENCODER_HF,
                        Enums.TYP.ENCODER_NAMUR3,
                        Enums.TYP.EXT1,
                        Enums.TYP.TMR
                    });
                }

                /// <summary>
                /// Same body as IsCorrectedCounterOnFirstInput: CITACKOR tag, CITAC or CITACDOUBLE
                /// address, referenced Vstup 0.
                /// </summary>
                internal bool IsEncoderCorrectedCounterOnFirstInput(PARAM.TreeNodeStructure node)
                {
                    if (!Enums.In<Enums.TYP>(node.Tag.Typ, new Enums.TYP[]
                    {
                        Enums.TYP.CITACKOR
                    }))
                        return false;
                    PARAM.CITACKORDATA data = (PARAM.CITACKORDATA)node.Tag;
                    if (!Enums.In<Enums.TYP>(data.AdresaDatCitace.Typ, new Enums.TYP[]
                    {
                        Enums.TYP.CITAC,
                        Enums.TYP.CITACDOUBLE
                    }))
                        return false;
                    return ((PARAM.VELICINADATA)data.AdresaDatCitace.TypCisloObjekt).Vstup == 0;
                }

                /// <summary>
                /// Same body as IsParentEncoderForFirstInput.
                /// </summary>
                internal bool IsParentEncoderForSecondInput(PARAM.TreeNodeStructure node)
                {
                    if (node.Parent == null)
                        return false;
                    return Enums.In<Enums.TYP>(node.Parent.Tag.Typ, new Enums.TYP[]
                    {
                        Enums.TYP.ENCODER_HF,
                        Enums.TYP.ENCODER_NAMUR3,
                        Enums.TYP.EXT1,
                        Enums.TYP.TMR
                    });
                }

                /// <summary>
                /// Same body as IsCorrectedCounterOnSecondInput, ending with referenced Vstup 1.
                /// </summary>
                internal bool IsEncoderCorrectedCounterOnSecondInput(PARAM.TreeNodeStructure node)
                {
                    if (!Enums.In<Enums.TYP>(node.Tag.Typ, new Enums.TYP[]
                    {
                        Enums.TYP.CITACKOR
                    }))
                        return false;
                    PARAM.CITACKORDATA data = (PARAM.CITACKORDATA)node.Tag;
                    if (!Enums.In<Enums.TYP>(data.AdresaDatCitace.Typ, new Enums.TYP[]
                    {
                        Enums.TYP.CITAC,
                        Enums.TYP.CITACDOUBLE
                    }))
                        return false;
                    return ((PARAM.VELICINADATA)data.AdresaDatCitace.TypCisloObjekt).Vstup == 1;
                }

                /// <summary>
                /// Same parent test as the other VYPOCTY checks.
                /// </summary>
                internal bool IsUnderCalculationsForCorrectedFlowFirstInput(PARAM.TreeNodeStructure node)
                {
                    PARAM.TreeNodeStructure parent = node.Parent;
                    if (parent == null)
                        return false;
                    return parent.Tag.Typ == Enums.TYP.VYPOCTY;
                }

                /// <summary>
                /// Follows the address in a PRUTOKKOR tag to the referenced object and checks that
                /// it is a PRUTOK on input 0.
                /// </summary>
                internal bool IsCorrectedFlowOnFirstInput(PARAM.TreeNodeStructure node)
                {
                    if (!Enums.In<Enums.TYP>(node.Tag.Typ, new Enums.TYP[]
                    {
                        Enums.TYP.PRUTOKKOR
                    }))
                        return false;
                    // A PRUTOKKOR-tagged node is cast to PRUTOKPREPDATA, so the tag must be an
                    // instance of that class once the Typ check passes.
                    PARAM.PRUTOKPREPDATA data = (PARAM.PRUTOKPREPDATA)node.Tag;
                    // An address of any type other than PRUTOK returns false before the
                    // VELICINADATA cast.
                    if (!Enums.In<Enums.TYP>(data.AdresaDatPrutoku_CitacePrep.Typ, new Enums.TYP[]
                    {
                        Enums.TYP.PRUTOK
                    }))
                        return false;
                    // Example: a referenced PRUTOK with Vstup 0 gives true here and false in
                    // IsCorrectedFlowOnSecondInput.
                    return ((PARAM.VELICINADATA)data.AdresaDatPrutoku_CitacePrep.TypCisloObjekt).Vstup == 0;
                }

                /// <summary>
                /// Same parent test as the other VYPOCTY checks.
                /// </summary>
                internal bool IsUnderCalculationsForCorrectedFlowSecondInput(PARAM.TreeNodeStructure node)
                {
                    PARAM.TreeNodeStructure parent = node.Parent;
                    if (parent == null)
                        return false;
                    return parent.Tag.Typ == Enums.TYP.VYPOCTY;
                }

                /// <summary>
                /// Identical to IsCorrectedFlowOnFirstInput except for the final comparison with 1.
                /// </summary>
                internal bool IsCorrectedFlowOnSecondInput(PARAM.TreeNodeStructure node)
                {
                    if (!Enums.In<Enums.TYP>(node.Tag.Typ, new Enums.TYP[]
                    {
                        Enums.TYP.PRUTOKKOR
                    }))
                        return false;
                    PARAM.PRUTOKPREPDATA data = (PARAM.PRUTOKPREPDATA)node.Tag;
                    if (!Enums.In<Enums.TYP>(data.AdresaDatPrutoku_CitacePrep.Typ, new Enums.TYP[]
                    {
                        Enums.TYP.PRUTOK
                    }))
                        return false;
                    // The input number comes from the referenced PRUTOK object, not from the
                    // PRUTOKKOR node.
                    return ((PARAM.VELICINADATA)data.AdresaDatPrutoku_CitacePrep.TypCisloObjekt).Vstup == 1;
                }

                /// <summary>
                /// Tests the node's own type against the four values that
                /// IsParentEncoderForFirstInput checks on the parent.
                /// </summary>
                internal bool IsEncoderHardware(PARAM.TreeNodeStructure node)
                {
                    return Enums.In<Enums.TYP>(node.Tag.Typ, new Enums.TYP[]
                    {
                        Enums.TYP.ENCODER_HF,
                        Enums.TYP.ENCODER_NAMUR3,
                        Enums.TYP.EXT1,
                        Enums.TYP.TMR
                    });
                }

                /// <summary>
                /// Works on object data directly, with no tree node, and only compares Typ with
                /// PRUTOKKOR; it does not check the referenced flow or its input.
                /// </summary>
                internal bool IsCorrectedFlowObject(PARAM.OBJEKTDATA data)
                {
                    return data.Typ == Enums.TYP.PRUTOKKOR;
                }
            }
        }
    }
}
