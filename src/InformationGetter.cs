/// <summary>
/// 言語番号（StartUP.Languageと比較する）
/// </summary>
public static class InformationGetter {

    /// <summary>
    /// Only these two languages have constants here.
    /// </summary>
    public const int English = 1;
    public const int Japanese = 2;
}
