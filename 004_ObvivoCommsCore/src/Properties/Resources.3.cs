/*
 * Exposes strings from a resource store as static read-only properties, each fetched when read
 * rather than stored. Every getter follows the same path. It turns a fixed integer into a lookup
 * key with StringDecoder.Decode, hands that key together with dje_zYNZ7RJBEK22PV52_ejd to
 * ResourceManager.GetString, and returns the result unchanged. No property writes any state, so
 * reads can happen in any order and any number of times. The properties fall into four name
 * families, SStatusEDT129, SStatusEDT, SStatusEncoderHF and SStatusPT4W, each distinguished by a
 * numeric suffix.
 */
namespace Obvivo.Comms.Core.Properties {
    public partial class Resources {
        
        /// <summary>
        /// The numeric suffix in a property name takes no part in the lookup; only the integer
        /// literal passed to StringDecoder.Decode picks the entry. Renaming a property leaves its
        /// text unchanged. Editing the literal points it at a different key, even though the name
        /// still looks right.
        /// </summary>
        public static string SStatusEDT129_1 {
            get {
                // The key is produced at run time by StringDecoder.Decode and does not appear as
                // text in the class, so searching the source for a key string will not lead to the
                // property that reads it.
                return ResourceManager.GetString(StringDecoder.Decode(2040567931), dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        /// Members are arranged by ordinal comparison of their names, not by numeric value. That is
        /// why _10 follows _1 here and, further down, SStatusEncoderHF_10 through _19 sit between
        /// _1 and _2. Position in the class has no effect on what any getter returns.
        /// </summary>
        public static string SStatusEDT129_10 {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(2040568253), dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SStatusEDT129_11 {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(2040568212), dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SStatusEDT129_12 {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(2040568207), dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SStatusEDT129_13 {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(2040568166), dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SStatusEDT129_14 {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(2040568153), dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SStatusEDT129_15 {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(2040568112), dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        /// This family has the same getter shape as SStatusEDT129. The integer literal is the only
        /// per-property input to the lookup, so it alone decides which text each property yields.
        /// </summary>
        public static string SStatusEDT_2 {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(2040572131), dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        /// Nothing is cached. Each read runs StringDecoder.Decode again and queries ResourceManager
        /// again, so a caller that reads the same property inside a loop repeats both steps every
        /// time. Keeping the returned string in a local variable avoids that repetition.
        /// </summary>
        public static string SStatusEDT_3 {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(2040572118), dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SStatusEDT_4 {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(2040572101), dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        /// Whatever dje_zYNZ7RJBEK22PV52_ejd holds at the moment of a read is what gets passed as
        /// the second argument. Two reads of the same property can therefore return different
        /// strings if that value changes between them.
        /// </summary>
        public static string SStatusEDT_5 {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(2040572088), dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SStatusEDT_6 {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(2040572079), dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SStatusEDT_7 {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(2040572034), dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SStatusEDT_8 {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(2040572017), dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SStatusEDT_9 {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(2040572004), dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        /// The SStatusEncoderHF family has one property for each suffix from 0 through 63, with no
        /// gaps. For example, reading SStatusEncoderHF_0 runs StringDecoder.Decode(2040570263),
        /// pairs the resulting key with dje_zYNZ7RJBEK22PV52_ejd in the call to
        /// ResourceManager.GetString, and returns that call's result.
        /// </summary>
        public static string SStatusEncoderHF_0 {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(2040570263), dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SStatusEncoderHF_1 {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(2040570252), dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        /// C# evaluates arguments left to right. Reading SStatusEncoderHF_10 therefore first
        /// evaluates StringDecoder.Decode(2040570541), then reads dje_zYNZ7RJBEK22PV52_ejd, and
        /// only then calls ResourceManager.GetString. If Decode throws, GetString is never reached,
        /// and because no getter catches anything the exception passes straight to the caller.
        /// </summary>
        public static string SStatusEncoderHF_10 {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(2040570541), dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SStatusEncoderHF_11 {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(2040570507), dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SStatusEncoderHF_12 {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(2040570465), dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SStatusEncoderHF_13 {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(2040570463), dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SStatusEncoderHF_14 {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(2040570421), dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SStatusEncoderHF_15 {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(2040570387), dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SStatusEncoderHF_16 {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(2040570377), dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SStatusEncoderHF_17 {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(2040570855), dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SStatusEncoderHF_18 {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(2040570845), dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SStatusEncoderHF_19 {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(2040570811), dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        /// No getter inspects the value it returns. Whatever ResourceManager.GetString yields,
        /// including null if it produces one, is exactly what the caller receives, so code that
        /// formats or concatenates these texts needs to allow for it.
        /// </summary>
        public static string SStatusEncoderHF_2 {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(2040570213), dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SStatusEncoderHF_20 {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(2040570769), dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SStatusEncoderHF_21 {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(2040570767), dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SStatusEncoderHF_22 {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(2040570725), dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SStatusEncoderHF_23 {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(2040570691), dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SStatusEncoderHF_24 {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(2040570681), dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SStatusEncoderHF_25 {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(2040570647), dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SStatusEncoderHF_26 {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(2040570637), dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SStatusEncoderHF_27 {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(2040569067), dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SStatusEncoderHF_28 {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(2040569025), dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SStatusEncoderHF_29 {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(2040569023), dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        /// Getters share nothing except ResourceManager and dje_zYNZ7RJBEK22PV52_ejd. Reading
        /// SStatusEncoderHF_3 therefore does not depend on any other property having been read
        /// first.
        /// </summary>
        public static string SStatusEncoderHF_3 {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(2040570178), dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SStatusEncoderHF_30 {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(2040568981), dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SStatusEncoderHF_31 {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(2040568947), dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SStatusEncoderHF_32 {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(2040568937), dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SStatusEncoderHF_33 {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(2040568903), dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SStatusEncoderHF_34 {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(2040568893), dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SStatusEncoderHF_35 {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(2040568859), dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SStatusEncoderHF_36 {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(2040569329), dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SStatusEncoderHF_37 {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(2040569327), dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SStatusEncoderHF_38 {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(2040569285), dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SStatusEncoderHF_39 {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(2040569251), dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SStatusEncoderHF_4 {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(2040570171), dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SStatusEncoderHF_40 {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(2040569241), dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SStatusEncoderHF_41 {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(2040569207), dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SStatusEncoderHF_42 {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(2040569197), dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SStatusEncoderHF_43 {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(2040569163), dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SStatusEncoderHF_44 {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(2040569121), dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SStatusEncoderHF_45 {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(2040569119), dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SStatusEncoderHF_46 {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(2040569589), dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SStatusEncoderHF_47 {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(2040569555), dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SStatusEncoderHF_48 {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(2040569545), dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SStatusEncoderHF_49 {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(2040569511), dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SStatusEncoderHF_5 {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(2040570128), dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SStatusEncoderHF_50 {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(2040569501), dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SStatusEncoderHF_51 {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(2040569467), dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SStatusEncoderHF_52 {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(2040569425), dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SStatusEncoderHF_53 {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(2040569423), dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SStatusEncoderHF_54 {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(2040569381), dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SStatusEncoderHF_55 {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(2040569347), dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SStatusEncoderHF_56 {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(2040569849), dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SStatusEncoderHF_57 {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(2040569815), dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SStatusEncoderHF_58 {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(2040569805), dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SStatusEncoderHF_59 {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(2040569771), dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SStatusEncoderHF_6 {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(2040570121), dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        /// SStatusEncoderHF_60 through _63 close the range. No member here takes a computed index,
        /// so code that maps a runtime number to one of these texts has to choose the property by
        /// name itself, for instance with a switch over the suffix values.
        /// </summary>
        public static string SStatusEncoderHF_60 {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(2040569729), dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SStatusEncoderHF_61 {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(2040569727), dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SStatusEncoderHF_62 {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(2040569685), dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SStatusEncoderHF_63 {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(2040569651), dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SStatusEncoderHF_7 {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(2040570598), dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SStatusEncoderHF_8 {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(2040570591), dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SStatusEncoderHF_9 {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(2040570548), dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        /// The SStatusPT4W family uses the same getter shape. As with the other families, its
        /// suffixes exist only in the names and are never passed to the lookup.
        /// </summary>
        public static string SStatusPT4W_0 {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(2040570093), dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SStatusPT4W_1 {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(2040570049), dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        /// SStatusPT4W_10 passes 2040569877 to StringDecoder.Decode. The key that comes back,
        /// paired with dje_zYNZ7RJBEK22PV52_ejd, is the sole input to ResourceManager.GetString.
        /// The string it returns is handed back as-is, with no trimming or formatting.
        /// </summary>
        public static string SStatusPT4W_10 {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(2040569877), dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SStatusPT4W_11 {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(2040569870), dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SStatusPT4W_12 {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(2040570339), dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SStatusPT4W_13 {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(2040570324), dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SStatusPT4W_14 {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(2040570313), dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SStatusPT4W_15 {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(2040570274), dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SStatusPT4W_2 {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(2040570037), dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SStatusPT4W_3 {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(2040570025), dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SStatusPT4W_4 {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(2040570013), dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SStatusPT4W_5 {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(2040569969), dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SStatusPT4W_6 {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(2040569957), dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        /// Adding an entry to any family means adding another getter of this exact shape with its
        /// own literal. Because the lookup goes by key alone, two properties given the same literal
        /// would return the same text under different names.
        /// </summary>
        public static string SStatusPT4W_7 {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(2040569945), dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
    }
}
