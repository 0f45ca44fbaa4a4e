namespace KeyManager
{
    /// <summary>
    /// Key levels. A level n from PELMELIO (0) to VSESIS (7) owns key n of a KeyAndPassword set (0 is the main key) and
    /// selects AES; the others select no key. NN_ELGAS is the 006 name of NO_KEY: both renditions use it in the same
    /// places (the unencrypted time read, the key of an unsecured device).
    /// </summary>
    public enum EnumKey
    {
        NONE = -2,
        NO_KEY = -1,
        NN_ELGAS = NO_KEY,
        PELMELIO = 0,
        PelmelioSuperuser = 1,
        VSESIS = 7
    }
}
