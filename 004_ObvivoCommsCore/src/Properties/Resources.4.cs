/*
 * Exposes read-only static string properties on the partial Resources class, and each one fetches
 * a single entry through the class's ResourceManager. Every getter builds its lookup key at run
 * time by calling dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd with its own
 * integer literal. Every getter also passes the shared member dje_zYNZ7RJBEK22PV52_ejd as
 * GetString's second argument, so all of them depend on the same key method and the same second
 * argument. No getter caches, checks or reshapes what GetString returns, and each read repeats the
 * lookup. The getters share nothing else, so callers can read them in any order.
 */
using System;
namespace Obvivo.Comms.Core.Properties
{
    public partial class Resources
    {
        /// <summary>
        /// Returns the entry whose key dje_zVK9F2GYL_ejd produces from this getter's integer. The
        /// key never appears as text here, so renaming the property does not change which entry is
        /// read.
        /// </summary>
        public static string SStatusPT4W_8 {
            get {
                // Builds the key first and then asks ResourceManager for the string, with the
                // shared member as the second argument.
                global::System.String f = ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040569933), dje_zYNZ7RJBEK22PV52_ejd); 
                // The local f only holds the result, and returning the call directly would behave
                // the same.
                return f;
            }
        }
        /// <summary>
        /// Shares its pattern with the getter above but passes a different integer, so the two
        /// resolve separate entries even though their names differ only in the last digit.
        /// </summary>
        public static string SStatusPT4W_9 {
            get {
                global::System.String f = ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040569889), dje_zYNZ7RJBEK22PV52_ejd); 
                return f;
            }
        }
        /// <summary>
        /// Looks up a new value on every read with no caching, so a change to
        /// dje_zYNZ7RJBEK22PV52_ejd between two reads can give different text.
        /// </summary>
        public static string SStav {
            get {
                global::System.String f = ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040664146), dje_zYNZ7RJBEK22PV52_ejd); 
                return f;
            }
        }
        /// <summary>
        /// Passes GetString's result through unchanged, null included, so any null handling belongs
        /// to the caller.
        /// </summary>
        public static string SStedin {
            get {
                global::System.String f = ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040550108), dje_zYNZ7RJBEK22PV52_ejd); 
                return f;
            }
        }
        /// <summary>
        /// Static and get-only, so callers need no Resources instance and cannot replace the
        /// returned text.
        /// </summary>
        public static string SStejneNazvyVelicin {
            get {
                global::System.String f = ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040610182), dje_zYNZ7RJBEK22PV52_ejd); 
                return f;
            }
        }
        /// <summary>
        /// Is a separate getter from the one above with its own integer argument, so editing one
        /// key leaves the other entry alone.
        /// </summary>
        public static string SStejneOznaceniVelicin {
            get {
                global::System.String f = ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040610119), dje_zYNZ7RJBEK22PV52_ejd); 
                return f;
            }
        }
        /// <summary>
        /// Swapping this integer for another getter's would make this property return that other
        /// entry's text.
        /// </summary>
        public static string SStop {
            get {
                global::System.String f = ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040556700), dje_zYNZ7RJBEK22PV52_ejd);
                return f;
            }
        }
        /// <summary>
        /// Uses the same key method and second argument as every getter in this class, so a change
        /// to either member affects this lookup as well.
        /// </summary>
        public static string SStranka {
            get {
                global::System.String f = ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040664158), dje_zYNZ7RJBEK22PV52_ejd); 
                return f;
            }
        }
        /// <summary>
        /// Computes its key freshly on each access instead of storing it, so the key method runs
        /// once per read.
        /// </summary>
        public static string SStreda {
            get {
                global::System.String f = ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040664137), dje_zYNZ7RJBEK22PV52_ejd); 
                return f;
            }
        }
        /// <summary>
        /// Reads one resource entry, chosen only by the integer handed to dje_zVK9F2GYL_ejd, not by
        /// the property name.
        /// </summary>
        public static string SSvatek {
            get {
                global::System.String f = ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040664123), dje_zYNZ7RJBEK22PV52_ejd); 
                return f;
            }
        }
        /// <summary>
        /// Has no fallback text of its own, so whatever the lookup yields is exactly what callers
        /// get.
        /// </summary>
        public static string SSystem {
            get {
                global::System.String f = ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040639566), dje_zYNZ7RJBEK22PV52_ejd); 
                return f;
            }
        }
        /// <summary>
        /// Does no formatting here, so any placeholders in the stored text are left for the caller
        /// to fill in.
        /// </summary>
        public static string SSystemMaMalouPerioduMereni {
            get {
                global::System.String f = ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040578999), dje_zYNZ7RJBEK22PV52_ejd); 
                return f;
            }
        }
        /// <summary>
        /// Is one of a run of getters with the SSystem prefix, each with its own integer, so each
        /// resolves its own entry.
        /// </summary>
        public static string SSystemMuzeMitCitacRozdil {
            get {
                global::System.String f = ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040579127), dje_zYNZ7RJBEK22PV52_ejd); 
                return f;
            }
        }
        /// <summary>
        /// Leaves the stored text untouched, so callers that format it get whatever the entry
        /// contains.
        /// </summary>
        public static string SSystemMuzeMitVelicinTypu {
            get {
                global::System.String f = ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040580976), dje_zYNZ7RJBEK22PV52_ejd); 
                return f;
            }
        }
        /// <summary>
        /// Is the next SSystem getter, and its integer alone decides the entry it reads.
        /// </summary>
        public static string SSystemMuzeMitZarizeni {
            get {
                global::System.String f = ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040581015), dje_zYNZ7RJBEK22PV52_ejd); 
                return f;
            }
        }
        /// <summary>
        /// Returns the stored text as is, with no trimming or case change applied in this class.
        /// </summary>
        public static string SSystemNemaSpravneVazbyNaVstupniVeliciny {
            get {
                global::System.String f = ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040580309), dje_zYNZ7RJBEK22PV52_ejd); 
                return f;
            }
        }
        /// <summary>
        /// Is the last of the SSystem getters, and like the others it takes its text straight from
        /// the resource lookup.
        /// </summary>
        public static string SSystemNeumiZarizeni {
            get {
                global::System.String f = ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040578401), dje_zYNZ7RJBEK22PV52_ejd); 
                return f;
            }
        }
        /// <summary>
        /// Opens the St_ group of getters, which differ from the S-prefixed ones above only in name
        /// and integer, not in how they read.
        /// </summary>
        public static string St_BATCOMMUNICATION {
            get {
                global::System.String f = ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040587071), dje_zYNZ7RJBEK22PV52_ejd); 
                return f;
            }
        }
        /// <summary>
        /// Matches the getter above except for its integer, so each one returns an entry of its
        /// own.
        /// </summary>
        public static string St_BATCOUNT {
            get {
                global::System.String f = ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040587081), dje_zYNZ7RJBEK22PV52_ejd); 
                return f;
            }
        }
        /// <summary>
        /// Has its key chosen at run time, so searching the source for a key string will not find
        /// the entry this reads.
        /// </summary>
        public static string St_BATEEPROM {
            get {
                global::System.String f = ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040585355), dje_zYNZ7RJBEK22PV52_ejd); 
                return f;
            }
        }
        /// <summary>
        /// Mixes naming styles with its neighbours, but the lookup is identical, and only the
        /// integer argument matters.
        /// </summary>
        public static string St_BaterieOdpojena {
            get {
                global::System.String f = ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040584212), dje_zYNZ7RJBEK22PV52_ejd); 
                return f;
            }
        }
        /// <summary>
        /// Does the same single GetString call and holds no state between reads.
        /// </summary>
        public static string St_BATLOW {
            get {
                global::System.String f = ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040587131), dje_zYNZ7RJBEK22PV52_ejd); 
                return f;
            }
        }
        /// <summary>
        /// Begins the St_BATMODEM getters, and each passes a different integer to the key method.
        /// </summary>
        public static string St_BATMODEMCOMMUN {
            get {
                global::System.String f = ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040584402), dje_zYNZ7RJBEK22PV52_ejd); 
                return f;
            }
        }
        /// <summary>
        /// Keeps the batch pattern, so a change to the key method also changes what this returns.
        /// </summary>
        public static string St_BATMODEMKAPAC {
            get {
                global::System.String f = ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040584443), dje_zYNZ7RJBEK22PV52_ejd); 
                return f;
            }
        }
        /// <summary>
        /// Is the last St_BATMODEM getter, and its text is resolved independently of the two before
        /// it.
        /// </summary>
        public static string St_BATMODEMLOW {
            get {
                global::System.String f = ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040584394), dje_zYNZ7RJBEK22PV52_ejd); 
                return f;
            }
        }
        /// <summary>
        /// Returns whatever the lookup finds, with the same second argument as every other getter
        /// here.
        /// </summary>
        public static string St_ChybaBarSnimace {
            get {
                global::System.String f = ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040584525), dje_zYNZ7RJBEK22PV52_ejd); 
                return f;
            }
        }
        /// <summary>
        /// Reads one entry afresh on each call, so callers that need a stable value should keep the
        /// result themselves.
        /// </summary>
        public static string St_ChybaExtNapModemu {
            get {
                global::System.String f = ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040584673), dje_zYNZ7RJBEK22PV52_ejd); 
                return f;
            }
        }
        /// <summary>
        /// Has no setter or backing field, so the resources are the only source of this text.
        /// </summary>
        public static string St_ChybaRozdiluObjemu {
            get {
                global::System.String f = ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040584596), dje_zYNZ7RJBEK22PV52_ejd); 
                return f;
            }
        }
        /// <summary>
        /// Is the base of the St_CIDLO family, and the suffixed getters below read separate
        /// entries.
        /// </summary>
        public static string St_CIDLO {
            get {
                global::System.String f = ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040587168), dje_zYNZ7RJBEK22PV52_ejd); 
                return f;
            }
        }
        /// <summary>
        /// Has its own integer argument, unlike the St_CIDLO getter, so the two names never share
        /// text.
        /// </summary>
        public static string St_CIDLOERR {
            get {
                global::System.String f = ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040587141), dje_zYNZ7RJBEK22PV52_ejd); 
                return f;
            }
        }
        /// <summary>
        /// Follows the family pattern, and the result comes straight from GetString.
        /// </summary>
        public static string St_CIDLOKOMUNIK {
            get {
                global::System.String f = ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040587155), dje_zYNZ7RJBEK22PV52_ejd); 
                return f;
            }
        }
        /// <summary>
        /// Ends the St_CIDLO family, and its lookup does not depend on the order in which its
        /// siblings are read.
        /// </summary>
        public static string St_CIDLOWARN {
            get {
                global::System.String f = ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040587098), dje_zYNZ7RJBEK22PV52_ejd); 
                return f;
            }
        }
        /// <summary>
        /// Is separate from St_CLOCKSET below, and each passes its own integer to
        /// dje_zVK9F2GYL_ejd.
        /// </summary>
        public static string St_CLOC_SYNC {
            get {
                global::System.String f = ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040585988), dje_zYNZ7RJBEK22PV52_ejd); 
                return f;
            }
        }
        /// <summary>
        /// Resolves its entry the same way as its neighbour, with no shared cache between them.
        /// </summary>
        public static string St_CLOCKSET {
            get {
                global::System.String f = ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040584552), dje_zYNZ7RJBEK22PV52_ejd); 
                return f;
            }
        }
        /// <summary>
        /// Returns the looked-up string unchanged to any caller of this static property.
        /// </summary>
        public static string St_COMMSTATUS {
            get {
                global::System.String f = ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040584339), dje_zYNZ7RJBEK22PV52_ejd); 
                return f;
            }
        }
        /// <summary>
        /// Leaves null and empty results alike for the caller, since nothing here checks them.
        /// </summary>
        public static string St_COMPRES {
            get {
                global::System.String f = ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040585452), dje_zYNZ7RJBEK22PV52_ejd); 
                return f;
            }
        }
        /// <summary>
        /// Starts the Conversion getters, which come in Max and Min pairs for 1 and 2, each with
        /// its own integer.
        /// </summary>
        public static string St_Conversion1Max {
            get {
                global::System.String f = ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040585917), dje_zYNZ7RJBEK22PV52_ejd); 
                return f;
            }
        }
        /// <summary>
        /// Is the Min partner of the getter above, and its entry is set only by its own argument.
        /// </summary>
        public static string St_Conversion1Min {
            get {
                global::System.String f = ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040585925), dje_zYNZ7RJBEK22PV52_ejd); 
                return f;
            }
        }
        /// <summary>
        /// Is the second-numbered Max getter, which reads a different entry from the first-numbered
        /// one.
        /// </summary>
        public static string St_Conversion2Max {
            get {
                global::System.String f = ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040586028), dje_zYNZ7RJBEK22PV52_ejd); 
                return f;
            }
        }
        /// <summary>
        /// Completes the Conversion set, with the same lookup as its three siblings.
        /// </summary>
        public static string St_Conversion2Min {
            get {
                global::System.String f = ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040586036), dje_zYNZ7RJBEK22PV52_ejd); 
                return f;
            }
        }
        /// <summary>
        /// Begins the St_CRC getters, each reading its own entry through the shared key method.
        /// </summary>
        public static string St_CRCBAT {
            get {
                global::System.String f = ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040585437), dje_zYNZ7RJBEK22PV52_ejd); 
                return f;
            }
        }
        /// <summary>
        /// Follows the St_CRC pattern with a distinct argument, so its text can be changed in the
        /// resources without touching code.
        /// </summary>
        public static string St_CRCLOAD {
            get {
                global::System.String f = ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040586765), dje_zYNZ7RJBEK22PV52_ejd); 
                return f;
            }
        }
        /// <summary>
        /// Is another St_CRC getter, and changing its integer changes which entry it shows.
        /// </summary>
        public static string St_CRCMETROLOG {
            get {
                global::System.String f = ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040584272), dje_zYNZ7RJBEK22PV52_ejd); 
                return f;
            }
        }
        /// <summary>
        /// Keeps the same two-argument GetString call as the rest of the St_CRC group.
        /// </summary>
        public static string St_CRCPARAM {
            get {
                global::System.String f = ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040587234), dje_zYNZ7RJBEK22PV52_ejd); 
                return f;
            }
        }
        /// <summary>
        /// Returns its text directly, and nothing in this class joins it with other entries.
        /// </summary>
        public static string St_CRCPROG {
            get {
                global::System.String f = ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040586780), dje_zYNZ7RJBEK22PV52_ejd); 
                return f;
            }
        }
        /// <summary>
        /// Is the last St_CRC getter, and it runs one lookup per read.
        /// </summary>
        public static string St_CRCTABLE {
            get {
                global::System.String f = ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040584261), dje_zYNZ7RJBEK22PV52_ejd); 
                return f;
            }
        }
        /// <summary>
        /// Reads a single entry whose key exists only at run time, as the output of the key method.
        /// </summary>
        public static string St_ENCODERERR {
            get {
                global::System.String f = ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040584383), dje_zYNZ7RJBEK22PV52_ejd); 
                return f;
            }
        }
        /// <summary>
        /// Is separate from St_FLASH2 below, so the two names look up different entries.
        /// </summary>
        public static string St_FLASH {
            get {
                global::System.String f = ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040584229), dje_zYNZ7RJBEK22PV52_ejd); 
                return f;
            }
        }
        /// <summary>
        /// Passes a different integer from St_FLASH, which keeps the two texts apart.
        /// </summary>
        public static string St_FLASH2 {
            get {
                global::System.String f = ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040587229), dje_zYNZ7RJBEK22PV52_ejd); 
                return f;
            }
        }
        /// <summary>
        /// Starts the Flow getters, four of them covering Max and Min for 1 and 2.
        /// </summary>
        public static string St_Flow1Max {
            get {
                global::System.String f = ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040585475), dje_zYNZ7RJBEK22PV52_ejd); 
                return f;
            }
        }
        /// <summary>
        /// Is paired with the Max getter above but uses its own integer, so the two texts stay
        /// separate.
        /// </summary>
        public static string St_Flow1Min {
            get {
                global::System.String f = ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040585517), dje_zYNZ7RJBEK22PV52_ejd); 
                return f;
            }
        }
        /// <summary>
        /// Is the second-numbered Max getter, and its entry is independent of the first.
        /// </summary>
        public static string St_Flow2Max {
            get {
                global::System.String f = ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040586098), dje_zYNZ7RJBEK22PV52_ejd); 
                return f;
            }
        }
        /// <summary>
        /// Finishes the Flow set with the same lookup as its partners.
        /// </summary>
        public static string St_Flow2Min {
            get {
                global::System.String f = ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040586140), dje_zYNZ7RJBEK22PV52_ejd); 
                return f;
            }
        }
        /// <summary>
        /// Returns its text straight from GetString, with the shared member as the second argument.
        /// </summary>
        public static string St_FRAM {
            get {
                global::System.String f = ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040584251), dje_zYNZ7RJBEK22PV52_ejd); 
                return f;
            }
        }
        /// <summary>
        /// Holds no state, so reading it many times only repeats the same lookup.
        /// </summary>
        public static string St_MAINTENANCE {
            get {
                global::System.String f = ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040584319), dje_zYNZ7RJBEK22PV52_ejd); 
                return f;
            }
        }
        /// <summary>
        /// Has its entry picked by its integer argument, not by anything in the property name.
        /// </summary>
        public static string St_MEMORYERROR {
            get {
                global::System.String f = ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040585366), dje_zYNZ7RJBEK22PV52_ejd); 
                return f;
            }
        }
        /// <summary>
        /// Reads a value set apart from St_MetrologickyPrepinac below by its own key.
        /// </summary>
        public static string St_METROLOG_COVER {
            get {
                global::System.String f = ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040584560), dje_zYNZ7RJBEK22PV52_ejd); 
                return f;
            }
        }
        /// <summary>
        /// Uses the same mechanism as the getter above, so the two differ only in the entry chosen.
        /// </summary>
        public static string St_MetrologickyPrepinac {
            get {
                global::System.String f = ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040584668), dje_zYNZ7RJBEK22PV52_ejd); 
                return f;
            }
        }
        /// <summary>
        /// Hands back the stored string unchanged, and callers decide how to show it.
        /// </summary>
        public static string St_NOT_CONFIGURED {
            get {
                global::System.String f = ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040584327), dje_zYNZ7RJBEK22PV52_ejd); 
                return f;
            }
        }
        /// <summary>
        /// Opens the St_OVERCUR getters, and each suffixed name reads an entry of its own.
        /// </summary>
        public static string St_OVERCUR {
            get {
                global::System.String f = ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040587029), dje_zYNZ7RJBEK22PV52_ejd); 
                return f;
            }
        }
        /// <summary>
        /// Adds a suffix to St_OVERCUR and passes a different integer, so it is not an alias of
        /// that getter.
        /// </summary>
        public static string St_OVERCURANY {
            get {
                global::System.String f = ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040585342), dje_zYNZ7RJBEK22PV52_ejd); 
                return f;
            }
        }
        /// <summary>
        /// Follows the St_OVERCUR pattern, and its key is computed again on every access.
        /// </summary>
        public static string St_OVERCURCON {
            get {
                global::System.String f = ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040587018), dje_zYNZ7RJBEK22PV52_ejd); 
                return f;
            }
        }
        /// <summary>
        /// Is the last St_OVERCUR getter and matches the others in how it reads.
        /// </summary>
        public static string St_OVERCURDEV {
            get {
                global::System.String f = ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040585378), dje_zYNZ7RJBEK22PV52_ejd); 
                return f;
            }
        }
        /// <summary>
        /// Returns one looked-up entry, with no caching or post-processing in this class.
        /// </summary>
        public static string St_POWERERR {
            get {
                global::System.String f = ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040585470), dje_zYNZ7RJBEK22PV52_ejd); 
                return f;
            }
        }
        /// <summary>
        /// Starts the Pressure getters: Failure, Max, MaxLimit, Min and MinLimit, for 1 and then
        /// for 2.
        /// </summary>
        public static string St_Pressure1Failure {
            get {
                global::System.String f = ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040585672), dje_zYNZ7RJBEK22PV52_ejd); 
                return f;
            }
        }
        /// <summary>
        /// Is its own getter apart from St_Pressure1MaxLimit, with a separate integer, so editing
        /// one entry does not affect the other.
        /// </summary>
        public static string St_Pressure1Max {
            get {
                global::System.String f = ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040585686), dje_zYNZ7RJBEK22PV52_ejd); 
                return f;
            }
        }
        /// <summary>
        /// Has its own argument, so the limit text can differ from the plain Max text.
        /// </summary>
        public static string St_Pressure1MaxLimit {
            get {
                global::System.String f = ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040585217), dje_zYNZ7RJBEK22PV52_ejd); 
                return f;
            }
        }
        /// <summary>
        /// Mirrors the Max getter, and only its integer differs.
        /// </summary>
        public static string St_Pressure1Min {
            get {
                global::System.String f = ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040585724), dje_zYNZ7RJBEK22PV52_ejd); 
                return f;
            }
        }
        /// <summary>
        /// Is the last getter for 1, and it reads its entry independently of the Min text.
        /// </summary>
        public static string St_Pressure1MinLimit {
            get {
                global::System.String f = ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040585258), dje_zYNZ7RJBEK22PV52_ejd); 
                return f;
            }
        }
        /// <summary>
        /// Begins the same five-getter set for 2, and each passes an integer distinct from its
        /// counterpart for 1.
        /// </summary>
        public static string St_Pressure2Failure {
            get {
                global::System.String f = ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040585787), dje_zYNZ7RJBEK22PV52_ejd); 
                return f;
            }
        }
        /// <summary>
        /// Reads a different entry from St_Pressure1Max, since the two getters pass different
        /// integers.
        /// </summary>
        public static string St_Pressure2Max {
            get {
                global::System.String f = ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040585793), dje_zYNZ7RJBEK22PV52_ejd); 
                return f;
            }
        }
        /// <summary>
        /// Follows the MaxLimit pattern for 2 and reads its own entry.
        /// </summary>
        public static string St_Pressure2MaxLimit {
            get {
                global::System.String f = ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040585840), dje_zYNZ7RJBEK22PV52_ejd); 
                return f;
            }
        }
        /// <summary>
        /// Uses its own key, and the lookup is the same as for St_Pressure1Min.
        /// </summary>
        public static string St_Pressure2Min {
            get {
                global::System.String f = ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040585839), dje_zYNZ7RJBEK22PV52_ejd); 
                return f;
            }
        }
        /// <summary>
        /// Closes the Pressure set, with one GetString call per read like the rest.
        /// </summary>
        public static string St_Pressure2MinLimit {
            get {
                global::System.String f = ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040585877), dje_zYNZ7RJBEK22PV52_ejd); 
                return f;
            }
        }
        /// <summary>
        /// Returns a single resource string, with the shared member as the second argument.
        /// </summary>
        public static string St_RAM {
            get {
                global::System.String f = ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040587216), dje_zYNZ7RJBEK22PV52_ejd); 
                return f;
            }
        }
        /// <summary>
        /// Reads its own entry, and nothing ties its text to the switch-related getter above.
        /// </summary>
        public static string St_ServisniPrepinac {
            get {
                global::System.String f = ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040584638), dje_zYNZ7RJBEK22PV52_ejd); 
                return f;
            }
        }
        /// <summary>
        /// Is separate from St_SETUPFULL, which passes a different integer.
        /// </summary>
        public static string St_SETUPCROWDED {
            get {
                global::System.String f = ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040585298), dje_zYNZ7RJBEK22PV52_ejd); 
                return f;
            }
        }
        /// <summary>
        /// Resolves its text independently of St_SETUPCROWDED, even though the names share a
        /// prefix.
        /// </summary>
        public static string St_SETUPFULL {
            get {
                global::System.String f = ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040587213), dje_zYNZ7RJBEK22PV52_ejd); 
                return f;
            }
        }
        /// <summary>
        /// Starts the StandardFlow getters, which have the same Max and Min, 1 and 2 layout as the
        /// Flow set.
        /// </summary>
        public static string St_StandardFlow1Max {
            get {
                global::System.String f = ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040585967), dje_zYNZ7RJBEK22PV52_ejd); 
                return f;
            }
        }
        /// <summary>
        /// Is paired with the Max getter above, and each has its own integer argument.
        /// </summary>
        public static string St_StandardFlow1Min {
            get {
                global::System.String f = ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040585969), dje_zYNZ7RJBEK22PV52_ejd); 
                return f;
            }
        }
        /// <summary>
        /// Is the second-numbered Max getter, and its text is kept apart from the first.
        /// </summary>
        public static string St_StandardFlow2Max {
            get {
                global::System.String f = ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040586078), dje_zYNZ7RJBEK22PV52_ejd); 
                return f;
            }
        }
        /// <summary>
        /// Finishes the StandardFlow set with the same lookup as the others.
        /// </summary>
        public static string St_StandardFlow2Min {
            get {
                global::System.String f = ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040586080), dje_zYNZ7RJBEK22PV52_ejd); 
                return f;
            }
        }
        /// <summary>
        /// Returns the looked-up text with no change, and repeated reads repeat the lookup.
        /// </summary>
        public static string St_STOPMOD {
            get {
                global::System.String f = ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040585421), dje_zYNZ7RJBEK22PV52_ejd); 
                return f;
            }
        }
        /// <summary>
        /// Reads one entry chosen by the integer passed to dje_zVK9F2GYL_ejd.
        /// </summary>
        public static string St_TABLE {
            get {
                global::System.String f = ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040587115), dje_zYNZ7RJBEK22PV52_ejd); 
                return f;
            }
        }
        /// <summary>
        /// Is separate from St_TAMPER2, so each numbered name has its own entry.
        /// </summary>
        public static string St_TAMPER1 {
            get {
                global::System.String f = ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040585284), dje_zYNZ7RJBEK22PV52_ejd); 
                return f;
            }
        }
        /// <summary>
        /// Uses a different integer from St_TAMPER1, which keeps the two texts independent.
        /// </summary>
        public static string St_TAMPER2 {
            get {
                global::System.String f = ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040585269), dje_zYNZ7RJBEK22PV52_ejd); 
                return f;
            }
        }
        /// <summary>
        /// Starts the Temperature getters for 1 and then for 2, with the same five suffixes as the
        /// Pressure set.
        /// </summary>
        public static string St_Temperature1Failure {
            get {
                global::System.String f = ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040585520), dje_zYNZ7RJBEK22PV52_ejd); 
                return f;
            }
        }
        /// <summary>
        /// Has its own argument apart from the MaxLimit getter below, so the two texts can differ.
        /// </summary>
        public static string St_Temperature1Max {
            get {
                global::System.String f = ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040585563), dje_zYNZ7RJBEK22PV52_ejd); 
                return f;
            }
        }
        /// <summary>
        /// Reads a separate entry from St_Temperature1Max, with a separate integer.
        /// </summary>
        public static string St_Temperature1MaxLimit {
            get {
                global::System.String f = ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040585600), dje_zYNZ7RJBEK22PV52_ejd); 
                return f;
            }
        }
        /// <summary>
        /// Matches the Max lookup, and only the integer argument differs.
        /// </summary>
        public static string St_Temperature1Min {
            get {
                global::System.String f = ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040585570), dje_zYNZ7RJBEK22PV52_ejd); 
                return f;
            }
        }
        /// <summary>
        /// Ends the getters for 1, and its text is resolved on its own.
        /// </summary>
        public static string St_Temperature1MinLimit {
            get {
                global::System.String f = ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040585638), dje_zYNZ7RJBEK22PV52_ejd); 
                return f;
            }
        }
        /// <summary>
        /// Begins the getters for 2, and each reads an entry distinct from its counterpart for 1.
        /// </summary>
        public static string St_Temperature2Failure {
            get {
                global::System.String f = ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040586147), dje_zYNZ7RJBEK22PV52_ejd); 
                return f;
            }
        }
        /// <summary>
        /// Passes its own integer, so its text is independent of St_Temperature1Max.
        /// </summary>
        public static string St_Temperature2Max {
            get {
                global::System.String f = ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040586186), dje_zYNZ7RJBEK22PV52_ejd); 
                return f;
            }
        }
        /// <summary>
        /// Follows the MaxLimit pattern for 2 with its own key.
        /// </summary>
        public static string St_Temperature2MaxLimit {
            get {
                global::System.String f = ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040586227), dje_zYNZ7RJBEK22PV52_ejd); 
                return f;
            }
        }
        /// <summary>
        /// Is the last getter in this part of the class, and like every other one it returns the
        /// GetString result unchanged.
        /// </summary>
        public static string St_Temperature2Min {
            get {
                global::System.String f = ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040586221), dje_zYNZ7RJBEK22PV52_ejd); 
                return f;
            }
        }
    }
}
