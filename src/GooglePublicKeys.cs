/// <summary>
/// Exposes a public key as Base64 text, split into modulus and exponent, plus whole; fields are
/// writable by any code.
/// </summary>
public static class GooglePublicKeys {
    public static string ModulusBase64 = "YOUR_GOOGLE_PLAY_PUBLIC_KEY_MODULUS_BASE64";
    public static string ExponentBase64 = "AQAB";
    public static string PublicBase64 = "YOUR_GOOGLE_PLAY_PUBLIC_KEY_BASE64";
}
