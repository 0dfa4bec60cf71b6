using Google2u;

/// <summary>
/// Texts by id in the current language, read from the Translations table.
/// </summary>
public class Translator
{
    private static Translator instance = null;

    public string language = "ENG";

    public static Translator Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new Translator();
            }
            return instance;
        }
    }

    /// <summary>
    /// The text of row id in the current language; an unknown id is logged and returned as is.
    /// </summary>
    public string Get_Text(string id)
    {
        TranslationsRow row = Translations.Instance.GetRow(id);
        if (row == null)
        {
            Log.Error("No translation for " + id);
            return id;
        }
        return row.GetStringData(language);
    }
}
