/*
 * Holds one set of secrets: a main 16-byte key plus seven more keys, a main password plus fifty
 * passwords of up to six characters, two identifiers, a store time and an expiry time. Clear and
 * Align keep the arrays at fixed sizes, and Save and Load exchange them with callers as arrays in
 * which index 0 is the main key or password. Crypt serializes the four secret fields and encrypts
 * them with the public PGP certificate, and Decrypt reverses this with the private certificate and
 * its pass phrase. Merge, Update and RemoveHigherLevel combine sets by filling empty slots,
 * replace an older set with a newer one, or wipe the slots below a level.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Diagnostics;
using System.Reflection;
using System.Globalization;
using System.Linq;


using LicenceClientSource;
using System.Text;
namespace KeyManager
{
    //Сериализуется в HASP память и используется для создания/обновления и чтения ключа с паролями
    //Сериализуется в памить и шифруется далее при загрузке из PGP-сертификата
    class KeyAndPassword: System.ICloneable
    {
        /// <summary>
        /// The counts include the main entry, so the separate arrays hold one fewer: keys has 7
        /// entries of 16 bytes and passwords has 50 entries.
        /// </summary>
        public const byte KEYS_COUNT = 8;
        public const byte KEY_LEN = 16;
        public const byte PASSWORDS_COUNT = 51;
        public const byte PASSWORD_LEN = 6;

        public ulong VyrC { get; set; }//Идентификатор Выработки
        public ulong DeviceVyrC { get; set; }//Идентификатор Выработки аппаратного ключа
        /// <summary>
        /// Slot 0 of the arrays used by Save and Load; keys[0..6] fill slots 1 to 7 there.
        /// </summary>
        public byte[] key_main;//[KEY_LEN]
        public byte[][] keys;//[KEYS_COUNT - 1][KEY_LEN]
        public string password_main;
        public string[] passwords;//[PASSWORDS_COUNT - 1]
        public string DLL_Version { get; set; } //example "2.6.2"
        /// <summary>
        /// The "u" pattern writes the stored value as is, without converting it to UTC, and the
        /// setter accepts only that exact pattern, so other text makes ParseExact throw.
        /// </summary>
        public string StoreTime { get => dtStoreTime.ToString("u"); //"2008-06-15 21:15:07Z"
                                  set => dtStoreTime = DateTimeConvert(value);
                                } 
        public string ExpireTime { get => dtExpireTime.ToString("u"); //"2008-06-15 21:15:07Z"
                                  set => dtExpireTime = DateTimeConvert(value);
                                 } 

        public DateTime dtStoreTime { internal get; set; }//время создания этого набора ключей (нормально, когда оно меняется при каждом создании)
        public DateTime dtExpireTime { internal get; set; }//время окончания действия этого набора ключей (сбрасывается в пустые ключи при обновлении)
        
        internal string cert_password;
        internal string cert_private;
        internal string cert_public;
        internal string cert_export_public;

        /// <summary>
        /// A full clear leaves the store time at the year-2000 value that Save later replaces with
        /// the current time; the root certificates are then loaded for Crypt and Decrypt.
        /// </summary>
        public KeyAndPassword()
        {
            Clear(true);
            cert_public = PGPStorage.GetCert("root.public");
            cert_private = PGPStorage.GetCert("root.private");
            cert_password = PGPStorage.GetCert("root.password");

        }
        /// <summary>
        /// Blanks the three certificate fields set by the constructor; cert_export_public keeps its
        /// value.
        /// </summary>
        public void PGPSetPelmelioKey(VallaVio.HASP.HASP_Info hasp_info)
        {
            cert_private = "";
            cert_public = "";
            cert_password = "";
        }

        /// <summary>
        /// MemberwiseClone shares arrays, so key_main, every inner key array and the passwords
        /// array are copied again; strings are immutable and can stay shared, and null arrays stay
        /// null.
        /// </summary>
        public object Clone()
        {
            var keyPasswordNew = (KeyAndPassword)this.MemberwiseClone();
            if (this.key_main != null)
            {
                keyPasswordNew.key_main = new byte[this.key_main.Length];
                this.key_main.CopyTo(keyPasswordNew.key_main, 0);
            }
            keyPasswordNew.keys = (this.keys == null) ? this.keys : new byte[this.keys.Length][];
            for (int i = 0; i < this.keys?.Length; i++)
            {
                if (this.keys[i] != null)
                {
                    keyPasswordNew.keys[i] = new byte[this.keys[i].Length];
                    this.keys[i].CopyTo(keyPasswordNew.keys[i], 0);
                }
            }
            keyPasswordNew.passwords = (this.passwords == null) ? this.passwords : new string[this.passwords.Length];
            for (int i = 0; i < this.passwords?.Length; i++)
                keyPasswordNew.passwords[i] = this.passwords[i];

            return keyPasswordNew;
        }
        //выравнивает массивы для последующих операций с ними
        public void Align()
        {
            if (this.passwords == null) this.passwords = new string[0];
            // This only grows the array: a longer passwords array keeps its extra entries, but the
            // loop below normalizes only the first 50, turning null into empty and cutting longer
            // entries to six characters.
            if (this.passwords?.Length < PASSWORDS_COUNT - 1) Array.Resize(ref this.passwords, PASSWORDS_COUNT - 1);
            for (int i = 0; i < this.passwords.Length && i < PASSWORDS_COUNT - 1; i++)
            {
                if (string.IsNullOrEmpty(this.passwords[i]))
                    this.passwords[i] = "";
                else if (this.passwords[i].Length > PASSWORD_LEN)
                    this.passwords[i] = this.passwords[i].Substring(0, PASSWORD_LEN);
            }

            // Array.Resize creates a zeroed array when the reference is null and pads or truncates
            // otherwise, so afterwards key_main is 16 bytes and keys holds 7 arrays of 16 bytes.
            if (this.key_main?.Length != KEY_LEN) Array.Resize(ref this.key_main, KEY_LEN);
            if (this.keys?.Length != KEYS_COUNT - 1) Array.Resize(ref this.keys, KEYS_COUNT - 1);
            for(int i = 0; i < this.keys.Length; i++)
            {
                if(this.keys[i]?.Length != KEY_LEN) Array.Resize(ref this.keys[i], KEY_LEN);
            }
        }
        public override string ToString() =>
            $"{VyrC} -> {DeviceVyrC}, {StoreTime}, {ExpireTime}";

        public static DateTime DateTimeConvert(string value) => DateTime.ParseExact(value, "u", System.Globalization.CultureInfo.InvariantCulture);
        /// <summary>
        /// Returns the last IPv4 address listed for the local host, or an empty string if there is
        /// none; IPv6 entries are skipped.
        /// </summary>
        public static string GetHostName_IP()
        {
            string hostIP = "";
            IPHostEntry host = Dns.GetHostEntry(Dns.GetHostName());
            foreach (IPAddress ip in host.AddressList)
            {
                if (ip.AddressFamily == AddressFamily.InterNetwork)
                {
                    hostIP = ip.ToString();
                }
            }
            return hostIP;
        }

        public static string GetDLLVersion()
        {
            string result;
            try
            {
                // Any failure while reading the assembly's file version gives "1.0.0" instead.
                FileVersionInfo versionInfo = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location);
                result = versionInfo.FileVersion;
            }
            catch
            {
                result = "1.0.0";
            }
            return result;
        }


        public void ClearKey(byte[] keyToClear)
        {
            for (int i = 0; i < keyToClear?.Length; i++)
                keyToClear[i] = 0;
        }
        public void ClearKeys()
        {
            // The old arrays are zeroed in place before being dropped, so any other reference to
            // them also sees zeros; Align then builds fresh zeroed arrays of the fixed sizes.
            this.ClearKey(this.key_main);
            for (int i = 0; i < this.keys?.Length; i++)
                this.ClearKey(this.keys[i]);

            this.key_main = null;
            this.keys = null;
            this.Align();
        }
        public void ClearPasswords()
        {
            this.password_main = "";
            this.passwords = null;
            // Align turns the null array into 50 empty strings.
            this.Align();
        }
        public void Clear(bool fullClear = true)
        {
            if (fullClear)
            {
                this.VyrC = 0UL;
                // MinValue is year 1, so adding 1999 years gives the start of year 2000; Save
                // treats a store time in that year as never stored.
                dtStoreTime = DateTime.MinValue.AddYears(1999);//начало тысячелетия
                dtExpireTime = DateTime.MaxValue;//очень-очень много
            }
            // VyrC and both times survive a partial clear; the device identifier, keys and
            // passwords do not.
            this.DeviceVyrC = 0UL;

            this.DLL_Version = GetDLLVersion();

            this.ClearKeys();
            this.ClearPasswords();
        }
        /// <summary>
        /// Works only on the caller's arrays, in place: each key is zeroed and each password slot
        /// emptied, while this object's fields and the array references stay as they were.
        /// </summary>
        public void Clear(ref byte[][] clearKeys, ref string[] clearPasswords)
        {
            for (int i = 0; i < clearKeys?.Length; i++)
                this.ClearKey(clearKeys[i]);

            for (int i = 0; i < clearPasswords?.Length; i++)
            {
                clearPasswords[i] = "";
            }
        }

        public void ClearWithNew(ref byte[][] clearKeys)
        {
            for (int i = 0; i < clearKeys?.Length; i++)
                this.ClearKey(clearKeys[i]);
            // After zeroing the old arrays, the reference is replaced by a new 8 by 16 zeroed
            // array in the Save/Load layout.
            clearKeys = new byte[KEYS_COUNT][];
            for (int i = 0; i < clearKeys.Length; i++)
                clearKeys[i] = new byte[KEY_LEN];
        }

        public void ClearPGP()
        {
            this.cert_password = "";
            this.cert_private = "";
            this.cert_public = "";
            this.cert_export_public = "";
        }
        public void SetPGP(string cert_public_new, string cert_private_new, string cert_passPhrase_new)
        {
            this.cert_public = cert_public_new;
            this.cert_private = cert_private_new;
            this.cert_password = cert_passPhrase_new;
        }
        public void SetPassword(string cert_passPhrase_new)
        {
            this.cert_password = cert_passPhrase_new;
        }
        public string GetCutPGPPublic(string cert_string = null)
        {
            // With no argument the own public certificate is used.
            if (string.IsNullOrEmpty(cert_string))
                cert_string = cert_public;
            bool afterBlankLine = false;
            string[] lines = cert_string.Split('\n');
            // The first line after the first blank line is returned, trimmed and cut to 60
            // characters; for an ASCII-armored key this is the start of the encoded body after its
            // headers. With no such line, the first 60 characters of cert_public are returned,
            // even when another string was passed.
            for (int i = 0; i < lines.Length; ++i)
            {
                var line = lines[i];
                if (afterBlankLine)
                    return line.Trim().Substring(0, Math.Min(60, line.Trim().Length));
                if (string.IsNullOrEmpty(line.Trim()))
                    afterBlankLine = true;
            }
            return cert_public.Substring(0, Math.Min(60, cert_public.Length));
        }

        public string Crypt()        //ключи и пароли типа HEX
        {
            using(MemoryStream crypt = new MemoryStream())
            using(MemoryStream stream_keys = new MemoryStream())
            using(Stream stream_certPublic = new MemoryStream( Encoding.UTF8.GetBytes(cert_public??"")))
            {
                BinaryFormatterSimple bf = new BinaryFormatterSimple();
                // The four values are written in a fixed order that Decrypt reads back; null
                // password fields are written as an empty string and as an array of 51 nulls.
                bf.Serialize(crypt, this.key_main);//ELGAM
                bf.Serialize(crypt, this.keys);//KEY8 DEV
                bf.Serialize(crypt, this.password_main ?? "");//HASH
                bf.Serialize(crypt, this.passwords ?? new string[PASSWORDS_COUNT]);//PASSWORD
                // Serializing leaves the position at the end, so both streams are rewound before
                // being read.
                crypt.Position = 0;
                PGPSimple.EncryptStream(crypt, stream_keys, new Stream[] { stream_certPublic }, true, true);
                stream_keys.Position = 0;
                return new StreamReader(stream_keys).ReadToEnd();
            }
        }
        public bool Decrypt(string crypt_hash)
        {
            // Any failure returns false; fields keep earlier values, or only the ones read before
            // the failure change.
            try
            {
                using (MemoryStream cryptKeys = new MemoryStream(Encoding.UTF8.GetBytes(crypt_hash??"")))

                using(MemoryStream stream_keys = new MemoryStream())
                using(Stream stream_certPrivate = new MemoryStream(Encoding.UTF8.GetBytes(cert_private??"")))
                {
                    cryptKeys.Position = 0;
                    // Decryption uses the private certificate and cert_password. The reads must
                    // follow the order Crypt wrote, and the results are not passed through Align,
                    // so array sizes are whatever was serialized.
                    PGPSimple.DecryptStream(cryptKeys, stream_keys, stream_certPrivate, this.cert_password);
                    stream_keys.Position = 0;
                    var bf = new BinaryFormatterSimple();
                    this.key_main = (byte[])bf.Deserialize(stream_keys);
                    this.keys = (byte[][])bf.Deserialize(stream_keys);
                    this.password_main = (string)bf.Deserialize(stream_keys);
                    this.passwords = (string[])bf.Deserialize(stream_keys);
                }
            }
            catch
            {
                return false;
            }
            return true;
        }
       
        public void Save(ulong vyrC, ulong DeviceVyrC, ref byte[][] newKeys, ref string[] newPasswords, DateTime? newExpireTime)
        {
            // A store time in year 2000 is the value left by a full clear, so the current time is
            // taken; any other store time is kept.
            DateTime dtStoreTime_ = this.dtStoreTime.Year == 2000 ? DateTime.Now : this.dtStoreTime;
            this.Clear(false);
            this.VyrC = vyrC;
            this.DeviceVyrC = DeviceVyrC;

            this.dtStoreTime = dtStoreTime_;
            this.dtExpireTime = newExpireTime ?? DateTime.MaxValue;

            // Input slot 0 goes to key_main and slot i to keys[i-1]; each key gets exactly 16
            // bytes, and shorter or null inputs are padded with zeros. Extra input keys beyond 8
            // are ignored.
            for (int i = 0; i < this.keys?.Length + 1 && i < newKeys?.Length; i++)
            {
                var key = (i == 0) ? this.key_main : keys[i - 1];
                for (int j = 0; j < key?.Length; j++)
                {
                    if (j < newKeys[i]?.Length)
                        key[j] = newKeys[i][j];
                    else
                        key[j] = 0;
                }
            }
            // With 7 or fewer input keys a zero key is inserted at keys[1], pushing the rest up
            // and dropping keys[6]. Example: 7 inputs put input 1 in keys[0], a zero key in
            // keys[1] and inputs 2 to 6 in keys[2..6].
            if (newKeys?.Length <= this.keys.Length)
                this.InsertKey(1, new byte[this.keys[0].Length]);
            // Input slot 0 becomes the main password and slots 1 to 50 fill passwords; they are
            // not cut to six characters here.
            this.password_main = newPasswords?[0];
            for (int i = 0; this.passwords?.Length > i && i + 1 < newPasswords?.Length; i++)
            {
                this.passwords[i] = newPasswords[i + 1];
            }
        }

        //для того чтобы использовать ЭТАЛОН для создания необходимых файлов и устройства
        public
        bool Merge(ref KeyAndPassword newKeyPass)
        {
            // Fills only slots that are empty here from newKeyPass and returns true if any such
            // slot was filled; the date changes alone never make it return true.
            bool saveIt = false;
            this.dtStoreTime = DateTime.Now;
            // The store time becomes now, and the expiry becomes the earlier of the two sets.
            this.dtExpireTime = new DateTime[] { this.dtExpireTime, newKeyPass.dtExpireTime }.Min();


            if (this.DeviceVyrC == 0uL && newKeyPass.DeviceVyrC != 0)
            {
                saveIt = true;
                this.DeviceVyrC = newKeyPass.DeviceVyrC;
            }
            if (this.key_main == null || this.key_main?.Length < KEY_LEN)
                this.key_main = new byte[KEY_LEN];
            // A key counts as empty only when every byte is zero, and a non-empty key here is
            // never overwritten.
            if (this.key_main.All(b => b == 0x00) && !newKeyPass.key_main.All(b => b == 0x00))
            {
                saveIt = true;
                for (int i = 0; i < this.key_main.Length; i++)
                    this.key_main[i] = i < newKeyPass.key_main?.Length ? newKeyPass.key_main[i] : (byte)0;
            }
            for (int iK = 0; iK < newKeyPass.keys?.Length && iK < KEYS_COUNT - 1; iK++)
            {
                if (this.keys?[iK] == null || this.keys?[iK].Length < KEY_LEN)
                    this.keys[iK] = new byte[KEY_LEN];
                if (this.keys[iK].All(b => b == 0x00) && !newKeyPass.keys[iK].All(b => b == 0x00))
                {
                    saveIt = true;
                    for (int i = 0; i < this.keys[iK].Length; i++)
                        this.keys[iK][i] = i < newKeyPass.keys[iK]?.Length ? newKeyPass.keys[iK][i] : (byte)0;
                }
            }

            if (string.IsNullOrEmpty(this.password_main) && !string.IsNullOrEmpty(newKeyPass.password_main))
            {
                saveIt = true;
                this.password_main = newKeyPass.password_main;
            }
            // Only the first 50 passwords are compared; this.passwords must already hold at least
            // that many entries.
            for (int iP = 0; iP < newKeyPass.passwords?.Length && iP < PASSWORDS_COUNT - 1; iP++)
            {
                if (string.IsNullOrEmpty(this.passwords[iP]) && !string.IsNullOrEmpty(newKeyPass.passwords[iP]))
                {
                    saveIt = true;
                    this.passwords[iP] = newKeyPass.passwords[iP];
                }
            }
            return saveIt;
        }
        //для того чтобы добавить информацию с устройства в буфер
        public
        bool Update(ref KeyAndPassword newKeyPass)
        {
            // Replaces this set when newKeyPass was stored later or expires sooner. The partial
            // clear keeps this set's expiry, so Merge then keeps the earlier of the two, copies
            // all non-empty content into the emptied slots, and the store time is finally taken
            // from newKeyPass instead of Merge's current time.
            if (this.dtStoreTime < newKeyPass.dtStoreTime || this.dtExpireTime > newKeyPass.dtExpireTime)
            {
                this.Clear(false);
                this.VyrC = newKeyPass.VyrC;
                this.Merge(ref newKeyPass);
                this.dtStoreTime = newKeyPass.dtStoreTime;
                return true;
            }
            return false;
        }

        public void Load(ref byte[][] storeKeys, ref string[] storePasswords)
        {
            storeKeys = null;
            // storeKeys stays null unless some key has a non-zero byte; when keys is null the loop
            // never runs and null is returned even for a non-zero main key.
            for (int iCheck = 0; iCheck < this.keys?.Length; iCheck++)
            {
                if (this.key_main.Any(b => b != 0x00) || this.keys[iCheck].Any(b => b != 0x00))
                {
                    storeKeys = new byte[KEYS_COUNT][];
                    // Builds the 8 by 16 layout Save reads: index 0 from key_main and index i from
                    // keys[i-1].
                    for (int iKey = 0; iKey < storeKeys.Length; iKey++)
                    {
                        storeKeys[iKey] = new byte[KEY_LEN];
                        var key = (iKey == 0) ? this.key_main : this.keys[iKey - 1];
                        if(key != null) key.CopyTo(storeKeys[iKey], 0);
                    }
                    break;
                }
            }
            storePasswords = null;
            if (this.passwords?.Length > 0)
            {
                // A null main password counts as present because it differs from "".
                if(this.passwords.Any(s => s != "") || this.password_main != "")
                {
                    // Holds at least 51 entries with the main password at index 0. Example: 50
                    // passwords give an array of 51.
                    storePasswords = new string[Math.Max(PASSWORDS_COUNT, this.passwords.Length + 1)];
                    storePasswords[0] = this.password_main;
                    Array.Copy(this.passwords, 0, storePasswords, 1, this.passwords.Length);
                }
            }
        }

        public void Normalize()
        {
            // Each character that is not a letter or digit becomes a space, so lengths do not
            // change.
            if (!string.IsNullOrEmpty(this.password_main)) this.password_main = new string(this.password_main.Select(znak => char.IsLetterOrDigit(znak) ? znak : ' ').ToArray());
            for (int i = 0; i < this.passwords?.Length; i++)
                this.passwords[i] = new string(this.passwords[i].Select(znak => char.IsLetterOrDigit(znak) ? znak : ' ').ToArray());
        }

        public void RemoveHigherLevel(EnumKey level)
        {
            // An expired set is partly cleared first, losing its keys and passwords.
            if (this.dtExpireTime < DateTime.Now) this.Clear(false);
            if ((int)level != 0)
            {
                this.password_main = "";
                this.ClearKey(this.key_main);
            }
            // For level value n, keys[0] through keys[n-2] are zeroed, at most all seven. Example:
            // level 3 clears keys[0] and keys[1], while level 0 or 1 clears none here.
            for (int iKey = 0; iKey < Math.Min((int)level - 1, KEYS_COUNT - 1); iKey++)
            {
                this.ClearKey(this.keys[iKey]);
            }
            if ((int)level > 3)
            {
                // Passwords are cleared in blocks of ten from the start, level-3 blocks but no
                // more than fit. Example: level 5 with 50 passwords blanks passwords[0..19]. These
                // are the key slots and blocks that IsEmptyLevel checks for levels 1 through n-1.
                int numBlocks = Math.Min((int)level - 3, this.passwords.Length / 10);
                for (int iPassword = 0; iPassword < numBlocks * 10; iPassword++)
                {
                    this.passwords[iPassword] = "";
                }
            }
        }

        public void InsertKey(int iKey, byte[] key)
        {
            // References shift up one place from iKey, the last entry falls off and key takes
            // index iKey; an iKey at or beyond the length leaves the array unchanged. Example:
            // with 7 keys, InsertKey(1, k) moves keys[1..5] to keys[2..6].
            for (int i = keys.Length - 1; i > iKey; i--)
            {
                keys[i] = keys[i - 1];
            }
            if (iKey < keys.Length) keys[iKey] = key;

        }

        public bool IsEmpty()
        {
            bool hasContent = false;
            if (key_main != null)
            {
                hasContent = key_main.Any(b => b != 0x00);
            }
            for (int i = 0; i < keys?.Length; i++)
            {
                if (keys[i] != null && keys[i].Any(b => b != 0x00))
                {
                    hasContent = true;
                    break;
                }
            }
            // The main password is only checked when the passwords array has entries.
            if (passwords?.Length > 0)
            {
                if (passwords.Any(s => s != "") || password_main != null && password_main != "")
                {
                    hasContent = true;
                }
            }
            return !hasContent;
        }

        public bool IsEmptyLevel(EnumKey level)
        {
            bool isEmpty = true;
            // This level covers key_main and password_main only.
            if (level == EnumKey.PELMELIO)
            {
                if (key_main != null && key_main.Any(b => b != 0x00)) isEmpty = false;
                if (!string.IsNullOrEmpty(password_main)) isEmpty = false;
                return isEmpty;
            }
            // Any other level n checks keys[n-1]; levels 3 to 7 also check one block of ten
            // passwords. Example: level 4 checks keys[3] and passwords[10..19].
            int index = (int)level - 1;
            if (keys.Length > index && keys[index].Any(b => b != 0x00)) isEmpty = false;
            if (3 <= (int)level && (int)level <= 7)
            {
                index = (int)level - 3;
                int first = index * 10;
                int last = (index + 1) * 10;
                for (int iPassword = first; iPassword < last; iPassword++)
                {
                    if (passwords.Length > iPassword && !string.IsNullOrEmpty(passwords[iPassword])) isEmpty = false;
                }
            }
            return isEmpty;
        }

    }

}
