/*
 * Checks the rules under the viewer's jobs one by one: the save-slot and preset readers, name
 * matching in the quiz and the info page, quiz score bands, the use count behind the rating
 * prompt, touch gestures and the name tables. Slot files are written straight into the data folder
 * and loaded through the settings page, and the model is read back as text. A few tests rename a
 * part in the scene mid-run to reach a matching rule that the normal names never hit.
 */
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>The rules the viewer's jobs rest on: file readers, name matching, quiz scoring, use count, touches.</summary>
public class RuleTests : ViewerTest
{
    /// <summary>
    /// A slot head: after SCENE_SETTING come the root's three rotation angles and the camera's
    /// three coordinates, so 0 180 0 0 0 -5 is the start view; SystemLoaded opens the list of
    /// systems the slot needs.
    /// </summary>
    const string View = "SCENE_SETTING\n0\n180\n0\n0\n0\n-5\nEND\nSystemLoaded\n";

    void WriteSlot(int n, string text)
    {
        File.WriteAllText(Path.Combine(dataDir, "Slot" + n), text);
    }

    void LoadSlot(int n)
    {
        // The slot buttons still carry their emptyN labels, since the files were written without
        // Save; sixty frames let the slot's systems load before its parts are set.
        Do("click option", "click empty" + n, "click Load", "frames 60");
    }

    GameObject Part(string name)
    {
        // Returns the first renderer's object below the anatomy root with exactly that name; a
        // name found nowhere throws and fails the test at once.
        foreach (Renderer r in s.anatomy.GetComponentsInChildren<Renderer>())
        {
            if (r.name == name)
                return r.gameObject;
        }
        throw new System.Exception("no part " + name);
    }

    string ViewLine
    {
        // With no newline, LastIndexOf gives -1 and the whole text is taken.
        get { string m = Model; return m.Substring(m.LastIndexOf('\n') + 1); }
    }

    bool Prompted { get { return Screen.Contains("needs your support"); } }

    string Prefs { get { return File.ReadAllText(Path.Combine(dataDir, "playerprefs")); } }

    // 1. Save-slot reader (AppRoot.CheckLoadSystems, LoadData, LoadVisibleObj, LoadTransObj)

    [Fact]
    public void SlotSetsTheViewAndFadesThePartsOfItsTransBlock()
    {
        // The system list closes at once, so only the TRANS block acts on parts: both femurs fade
        // while Tibia L keeps Bone, and the head sets y to 90 and camera z to -3.
        WriteSlot(0, "SCENE_SETTING\n0\n90\n0\n0\n0\n-3\nEND\nSystemLoaded\nEND\nTRANS\nFemur L\nFemur R\nEND\n");
        Do("press Skeleton");
        LoadSlot(0);

        Assert.Contains("lower limb/Femur L: Transparency", Model);
        Assert.Contains("lower limb/Femur R: Transparency", Model);
        Assert.Contains("lower limb/Tibia L: Bone", Model);
        Assert.Equal("root rotation (0.0, 90.0, 0.0), camera (0.0, 0.0, -3.0)", ViewLine);
    }

    [Fact]
    public void SlotGenderLineAfterUrogenitalPicksTheFemaleOrTheMaleSet()
    {
        // The line after Urogenital names the gender; loading slot 1 after slot 0 must also drop
        // the female parts.
        WriteSlot(0, View + "Urogenital\nFemale\nEND\n");
        WriteSlot(1, View + "Urogenital\nMale\nEND\n");
        Do("press Skeleton");

        LoadSlot(0);
        Assert.Contains("Urogenital/internal genitalia/Uterus: Organ", Model);
        Assert.DoesNotContain("Prostate", Model);

        LoadSlot(1);
        Assert.Contains("Urogenital/internal genitalia/Prostate: Organ", Model);
        Assert.DoesNotContain("Uterus", Model);
    }

    [Fact]
    public void SlotEndingInsideASectionHidesTheUnlistedPartsAndStops()
    {
        // The file stops inside the Skeletal section with no END; every skeletal part not listed,
        // Tibia and Cranium among them, is hidden, and the load still completes.
        WriteSlot(0, View + "END\nSkeletal\nFemur L\nFemur R\n");
        Do("press Skeleton");
        LoadSlot(0);

        Assert.Contains("lower limb/Femur L: Bone", Model);
        Assert.Contains("lower limb/Femur R: Bone", Model);
        Assert.DoesNotContain("Tibia", Model);
        Assert.DoesNotContain("Cranium", Model);
    }

    // 1. Preset-view reader (UIControl.CheckLoadSystems, LoadData): a new gender reloads the loaded set.

    [Fact]
    public void FemalePresetAfterTheMalePresetSwapsTheSetAndTheGenderSetting()
    {
        Do("press Male", "frames 120", "click close", "press Female", "frames 120");
        Assert.Contains("Urogenital/internal genitalia/Uterus: Organ", Model);
        Assert.DoesNotContain("Prostate", Model);

        Do("click option");
        Assert.Matches("\"Female\"\\s+Button \\([^)]*\\) \"CheckedIcon\"", Screen);
    }

    // 2. getRealString: the side marker or a trailing space is dropped before the quiz compares names.

    [Fact]
    public void QuizAnswerCountsAPartOfEitherSideOrWithATrailingSpace()
    {
        Do("press Skeleton", "click quiz", "click Skeletal", "click Lower body", "click Start");

        Do("tap Femur L", "click Done");            // question "Hip bone"
        Assert.Contains("\"Wrong\"", Screen);
        Assert.Contains("pelvis/Hip bone R: Highlight", Model);

        // Femur R answers the question Femur because the side marker is dropped before comparing,
        // and the bar name turns green.
        Do("click Next", "tap Femur R", "click Done");   // "Femur"
        Assert.Matches("\"Femur\" RGBA\\(0.000, 1.000, 0.000", Screen);
        Assert.Contains("\"Correct\"", Screen);

        Do("click Next", "tap Tibia L", "click Done");   // "Tibia"
        Assert.Contains("\"Correct\"", Screen);

        Do("click Next", "tap Tarsals L");               // "Tarsals"
        // Renaming the part after the tap and before Finish makes the check compare Tarsals with a
        // trailing space, which still counts.
        Part("Tarsals L").name = "Tarsals ";
        Do("click Finish");
        Assert.Contains("\"Correct\"", Screen);
    }

    // 3. DisplayInfo: exact name, name without side marker, then the first table name it contains.

    [Fact]
    public void InfoPageFindsTheTableEntryExactlyWithoutSideOrByContainsElseNotAvailable()
    {
        Do("press Organs", "frames 120");

        Do("tap Stomach", "click info");
        Assert.Matches("Label \\([^)]*\\) \"Stomach\"", Screen);
        Assert.Contains("\"The stomach stores food and starts to digest it with acid.\"", Screen);

        // Lung L has no entry of its own, so dropping the side marker gives Lung, which has one.
        Do("click closewide", "tap Lung L", "click info");
        Assert.Matches("Label \\([^)]*\\) \"Lung\"", Screen);
        Assert.Contains("\"The lungs take oxygen into the blood and remove carbon dioxide.\"", Screen);

        // Stomach wall is neither a key nor a key with a side marker, but it contains Stomach; the
        // bar keeps the full name while the title and text come from the Stomach entry.
        Part("Stomach").name = "Stomach wall";
        Do("click closewide", "tap Stomach wall", "click info");
        Assert.Contains("\"Stomach wall\"", Screen);
        Assert.Matches("Label \\([^)]*\\) \"Stomach\"", Screen);
        Assert.Contains("\"The stomach stores food", Screen);

        // Gallbladder passes none of the three lookups, so the page shows the not-available text.
        Part("Pancreas").name = "Gallbladder";
        Do("click closewide", "tap Gallbladder", "click info");
        Assert.Contains("\"information is not available!\"", Screen);
    }

    // 4. Quiz score bands: above 0.8 well done, between 0.6 and 0.8 pass, else fail.

    [Fact]
    public void QuizScoreBandsGiveWellDonePassOrFailWithTheCount()
    {
        LangData lang = new LangData();
        string[] answers = { "Hip bone L", "Femur L", "Tibia L", "Tarsals L" };
        Do("press Skeleton", "click quiz", "click Skeletal", "click Lower body");

        // Worked bands: 4 of 4 is 1.0, above 0.8, green well done; 3 of 4 is 0.75, yellow pass; 0
        // of 4 is 0, red fail.
        foreach ((int right, string colour, string word) in new[] {
            (4, "#00ff00ff", lang.welldonenames[0]), (3, "#ffff00ff", lang.passnames[0]), (0, "#ff0000ff", lang.failnames[0]) })
        {
            Do("click Start");
            for (int q = 0; q < 4; q++)
            {
                if (q < right)
                    Do("tap " + answers[q]);
                // The last question needs Finish twice: the first checks the answer, the second
                // shows the score box.
                Do(q < 3 ? "click Done" : "click Finish", q < 3 ? "click Next" : "click Finish");
            }
            Assert.Matches("Box \\([^)]*\\) " + Regex.Escape("\"<color=" + colour + ">" + word + "</color>" +
                lang.youscorenames[0] + right + lang.outofnames[0] + "4"), Screen);
            Do("click Leave", "click quiz");
        }
    }

    // 5. Use count (UIControl.OnApplicationPause)

    [Fact]
    public void ResumeCountPromptsOnFiveToEightAndWrapsToZeroOnTheNinth()
    {
        for (int count = 1; count <= 9; count++)
        {
            // Restarting before each resume shows the count is kept in the stored settings; the
            // ninth resume stores 9 % 9 = 0 and raises no prompt.
            Restart();
            Do("resume");
            Assert.Contains("USECount\t" + count % 9, Prefs);
            Assert.Equal(count >= 5 && count <= 8, Prompted);
        }
    }

    [Fact]
    public void YesToTheRatingPromptStopsItFromShowingAgain()
    {
        for (int i = 0; i < 5; i++)
        {
            Do("resume");
        }
        Assert.DoesNotContain("the app quit", Do("click yes"));
        Assert.Contains("RATE\t1", Prefs);
        Do("resume");
        Assert.False(Prompted, "prompt after the app was rated");

        // After Restart the count passes through 5 to 8 again, yet the stored rating keeps the
        // prompt away each time.
        Restart();
        for (int i = 0; i < 9; i++)
        {
            Do("resume");
            Assert.False(Prompted, "prompt after resume " + (i + 1) + " of the rated app");
        }
    }

    // 6. TransformObject

    [Fact]
    public void OneFingerTurnsTheModelTwoFingersZoomAndPanAndResetRestoresTheStartView()
    {
        // A 100-pixel drag to the right turns the root from 180 to 150 degrees about y, 0.3 degree
        // per pixel, and leaves the camera alone.
        Do("press Skeleton", "drag 500 400 600 400");
        Assert.Equal("root rotation (0.0, 150.0, 0.0), camera (0.0, 0.0, -5.0)", ViewLine);

        // Back restores the start view first, so a 100-pixel drag downward gives x 330, that is
        // -30, with y back at 180.
        Do("click back", "drag 500 300 500 400");
        Assert.Equal("root rotation (330.0, 180.0, 0.0), camera (0.0, 0.0, -5.0)", ViewLine);

        // A 100-pixel pinch moves the camera from z -5 to -4; a pan of 100 and 40 pixels then
        // moves it by -0.5 and -0.2, opposite the fingers at 0.005 per pixel.
        Do("pinch 100");
        Assert.Equal("root rotation (330.0, 180.0, 0.0), camera (0.0, 0.0, -4.0)", ViewLine);
        Do("pan 100 40");
        Assert.Equal("root rotation (330.0, 180.0, 0.0), camera (-0.5, -0.2, -4.0)", ViewLine);

        Do("click back");
        Assert.Equal("root rotation (0.0, 180.0, 0.0), camera (0.0, 0.0, -5.0)", ViewLine);
    }

    // 7. Translate

    [Fact]
    public void TranslateGivesAnUnknownNameBackAsItIs()
    {
        Translate t = new Translate();
        Assert.Equal("Unknown part", t.TranslateQuizName("Unknown part", 0, 1));

        GameObject part = Part("Femur L");
        part.name = "Unknown part";
        Assert.Equal(new[] { "Unknown part", "information is not available!" }, t.TranslateName(part, 2));
    }

    [Fact]
    public void TranslateQuizNameUsesTheTableOfTheQuizSystem()
    {
        Translate t = new Translate();
        // The last call asks for Femur as the first does but with a different second argument, and
        // gets it back untranslated, so only the table that argument picks is searched.
        Assert.Equal("Fémur", t.TranslateQuizName("Femur", 0, 1));
        Assert.Equal("Deltamuskel", t.TranslateQuizName("Deltoid", 1, 3));
        Assert.Equal("Ventrículo izquierdo", t.TranslateQuizName("Left ventricle", 2, 2));
        Assert.Equal("Kleinhirn", t.TranslateQuizName("Cerebellum", 3, 3));
        Assert.Equal("Femur", t.TranslateQuizName("Femur", 1, 1));
    }
}
