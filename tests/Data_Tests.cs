/*
 * Covers the translator and its Google2u translation rows, then Game_Funcs' geometry and list
 * helpers. The expectations are exact strings and values, so they pin down lookup fallbacks,
 * column order and trimming, the direction in which angles are measured, and which list each
 * helper returns.
 */
using System.Collections.Generic;
using Google2u;
using UnityEngine;
using Xunit;

public class Data_Tests
{
    [Fact]
    public void Translator_Reads_The_Rows_Language_Column()
    {
        TranslationsRow row = Translations.Instance.GetRow("tower_depot");
        // Get_Text returns the row's ENG column, so the language in use here resolves to ENG.
        Assert.Equal(row.GetStringData("ENG"), Translator.Instance.Get_Text("tower_depot"));
        Assert.Equal("Depot", Translator.Instance.Get_Text("tower_depot"));

        string text = null;
        // An unknown id falls back to the id itself and prints an error instead of throwing.
        string output = Host.Capture(() => text = Translator.Instance.Get_Text("no_such_id"));
        Assert.Equal("no_such_id", text);
        Assert.Contains("error: No translation for no_such_id", output);
    }

    [Fact]
    public void Translations_Row_By_Index_Column_And_As_Text()
    {
        // Constructor values are trimmed, and the id is not an indexed column: index 0 is the note
        // column.
        TranslationsRow row = new TranslationsRow("id", " note ", "eng ", " fin", "chn");

        // Index 4 and index -1 are outside the columns and return an empty string rather than
        // throwing.
        Assert.Equal(new[] { "note", "eng", "fin", "chn", "" }, new[] { row[0], row[1], row[2], row[3], row[4] });
        Assert.Equal("", row.GetStringDataByIndex(-1));

        Assert.Equal("eng", row.GetStringData("ENG"));
        Assert.Equal("fin", row.GetStringData("FIN"));
        Assert.Equal("chn", row.GetStringData("CHN"));
        // Only the exact column name, including its trailing characters, selects the note column;
        // the shorter form returns an empty string.
        Assert.Equal("note", row.GetStringData("说明\r\r\r\r\r"));
        Assert.Equal("", row.GetStringData("说明"));

        // ToString lists every column as {NAME : value} followed by a space, and names the note
        // column COMMENT.
        Assert.Equal("{COMMENT : note} {ENG : eng} {FIN : fin} {CHN : chn} ", row.ToString());
    }

    [Fact]
    public void Range_Angle_And_Angle_Dir()
    {
        // Range is expected to ignore z: (3, 4) from the origin gives 5 even though the z values
        // differ by 9.
        Assert.Equal(5.0f, Game_Funcs.Range(new Vector3(0, 0, 7), new Vector3(3, 4, -2)));

        Vector3 origin = new Vector3(0, 0, 0);
        // Angle is in degrees, measured counter-clockwise from the positive x axis within 0 to
        // 360, so (1, -1) gives 315 rather than -45.
        Assert.Equal(45.0, Game_Funcs.Angle(origin, new Vector3(1, 1, 0)), 3);
        Assert.Equal(315.0, Game_Funcs.Angle(origin, new Vector3(1, -1, 0)), 3);
        Assert.Equal(135.0, Game_Funcs.Angle(origin, new Vector3(-1, 1, 0)), 3);

        // Angle_Dir is negative when the second vector lies counter-clockwise of the first and
        // positive when it lies clockwise.
        Assert.True(Game_Funcs.Angle_Dir(new Vector3(1, 0, 0), new Vector3(0, 1, 0)) < 0);
        Assert.True(Game_Funcs.Angle_Dir(new Vector3(1, 0, 0), new Vector3(0, -1, 0)) > 0);
    }

    [Fact]
    public void Advanced_List_Add_Keeps_Objects_Under_The_Named_Ancestor()
    {
        Player_Loop.Unload_Scene();
        GameObject map = new GameObject("map");
        GameObject group = new GameObject("group");
        group.transform.parent = map.transform;
        GameObject kept = new GameObject("kept");
        kept.transform.parent = group.transform;
        GameObject other = new GameObject("other");
        GameObject dropped = new GameObject("dropped");
        dropped.transform.parent = other.transform;
        GameObject root = new GameObject("root");
        GameObject[] objects = { kept, dropped, root };

        // With an ancestor name, only objects somewhere under map are kept, even two levels down.
        // Without a name, every object is returned in order.
        Assert.Equal(new List<GameObject> { kept }, Game_Funcs.Advanced_List_Add(objects, "map"));
        Assert.Equal(new List<GameObject> { kept, dropped, root }, Game_Funcs.Advanced_List_Add(objects));
    }

    [Fact]
    public void Merge_List_Adds_Only_Missing_Items_To_The_First_List()
    {
        Player_Loop.Unload_Scene();
        GameObject a = new GameObject("a");
        GameObject b = new GameObject("b");
        GameObject c = new GameObject("c");
        List<GameObject> list1 = new List<GameObject> { a, b };

        // Merge_List appends c, the only item of the second list missing from the first, and
        // returns the first list itself.
        List<GameObject> merged = Game_Funcs.Merge_List(list1, new List<GameObject> { b, c });

        Assert.Same(list1, merged);
        Assert.Equal(new List<GameObject> { a, b, c }, list1);
    }
}
