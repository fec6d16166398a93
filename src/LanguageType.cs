/// <summary>
/// The languages of LangeuageDialog; each name is the I2 language name.
/// </summary>
public enum LanguageType {
    Chinese,
    English,
    Indonesian
}
