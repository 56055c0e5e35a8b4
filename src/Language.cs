/// <summary>
/// 言語（StartUP.Languageの値）
/// </summary>
public enum Language {
    English = 1
}
