/*
 * Runs each job of the viewer through Do and reads the result back from Screen, the drawn GUI as
 * text, and Model, the parts with their materials followed by a view line. Selection, fading and
 * hiding, group selection from the name bar, info text size, speech, staged loading and unloading
 * of systems, gender sets, save and load slots, search, the quiz, help, language and closing each
 * get their own test. Several tests call Restart to check what the viewer stored.
 */
using System.Text.RegularExpressions;
using Xunit;

/// <summary>The viewer's jobs, one test each (two or three for the bigger pages).</summary>
public class ViewerJobTests : ViewerTest
{
    // The name bar at 1280x800: grandparent group, parent group, part.
    const string Bar2 = "Button (0, 0, 140, 50) ";
    const string Bar1 = "Button (140, 0, 140, 50) ";
    /// <summary>
    /// The part button starts at 280, after two 140-wide group buttons, and its width of 1000
    /// reaches the right edge at 1280.
    /// </summary>
    const string Bar0 = "Button (280, 0, 1000, 50) ";
    const string StartView = "root rotation (0.0, 180.0, 0.0), camera (0.0, 0.0, -5.0)";

    [Fact]
    public void TapSelectsAPartWithItsGroupsAndTappingItAgainDeselectsIt()
    {
        // Selecting Femur L fills all three bar buttons and highlights only that part, so its twin
        // Femur R keeps Bone.
        Do("press Skeleton", "tap Femur L");
        Assert.Contains(Bar2 + "\"Skeletal\"", Screen);
        Assert.Contains(Bar1 + "\"lower limb\"", Screen);
        Assert.Contains(Bar0 + "\"Femur L\"", Screen);
        Assert.Contains("lower limb/Femur L: Highlight", Model);
        Assert.Contains("lower limb/Femur R: Bone", Model);

        Do("tap Humerus L");
        Assert.Contains(Bar1 + "\"upper limb\"", Screen);
        Assert.Contains("upper limb/Humerus L: Highlight", Model);
        Assert.Contains("lower limb/Femur L: Bone", Model);

        // A second tap on the selected part clears the selection, leaving no highlighted part.
        Do("tap Humerus L");
        Assert.Contains("upper limb/Humerus L: Bone", Model);
        Assert.DoesNotContain("Highlight", Model);
    }

    [Fact]
    public void NameBarShowsTheTranslatedNameInFrenchSpanishAndGerman()
    {
        Do("press Skeleton", "click english", "click french", "click closewide", "tap Humerus L");
        Assert.Contains(Bar0 + "\"Humérus\"", Screen);

        Do("click french", "click spanish", "click closewide", "tap Humerus R");
        Assert.Contains(Bar0 + "\"Húmero\"", Screen);

        Do("click spanish", "click german", "click closewide", "tap Humerus L");
        Assert.Contains(Bar0 + "\"Oberarmknochen\"", Screen);
    }

    [Fact]
    public void NameBarSelectsTheWholeParentGroupOrGrandparentGroup()
    {
        // The parent group button leg highlights every part of that group on both sides, leaves
        // other groups as they were, and takes the part button off the bar.
        Do("press Muscles", "frames 100", "click closewide", "tap Quadriceps femoris L", "click leg");
        string model = Model;
        Assert.Contains("Muscular/leg/Quadriceps femoris L: Highlight", model);
        Assert.Contains("Muscular/leg/Gastrocnemius R: Highlight", model);
        Assert.Contains("Muscular/thorax/Pectoralis major L: Muscle", model);
        Assert.DoesNotContain(Bar0, Screen);

        // The grandparent button Muscular widens the selection to every muscle group while the
        // skeleton stays unselected.
        Do("tap Quadriceps femoris L", "click Muscular");
        model = Model;
        Assert.Contains("Muscular/leg/Gastrocnemius R: Highlight", model);
        Assert.Contains("Muscular/thorax/Pectoralis major L: Highlight", model);
        Assert.Contains("Muscular/head/Frontalis: Highlight", model);
        Assert.Contains("Skeletal/lower limb/Femur L: Bone", model);
    }

    [Fact]
    public void FadeStaysAfterDeselectHideAndShowToggleAPartAndResetRestoresAll()
    {
        // The second tap deselects Femur L, yet it keeps the faded material.
        Do("press Skeleton", "tap Femur L", "click transhalf", "tap Femur L");
        Assert.Contains("lower limb/Femur L: Transparency", Model);

        // Show makes a faded part solid again.
        Do("tap Femur L", "click solid", "tap Femur L");
        Assert.Contains("lower limb/Femur L: Bone", Model);

        Do("tap Tibia L", "click trans");
        Assert.DoesNotContain("Tibia L:", Model);

        Do("click solid");
        // Shown again while still selected, Tibia L comes back highlighted rather than as Bone.
        Assert.Contains("lower limb/Tibia L: Highlight", Model);

        // Fading the still-selected tibia, hiding the fibula and turning the model gives the reset
        // below a faded part, a hidden part and a moved view to undo.
        Do("click transhalf", "tap Fibula L", "click trans", "drag 600 400 700 450");
        string model = Model;
        Assert.Contains("lower limb/Tibia L: Transparency", model);
        Assert.DoesNotContain("Fibula L:", model);

        // Back restores every material, brings hidden parts back, clears the selection and returns
        // to the start view.
        Do("click back");
        model = Model;
        Assert.Contains("lower limb/Tibia L: Bone", model);
        Assert.Contains("lower limb/Fibula L: Bone", model);
        Assert.DoesNotContain("Transparency", model);
        Assert.DoesNotContain("Highlight", model);
        Assert.EndsWith(StartView, model);
    }

    [Fact]
    public void InfoTextFontSizeGoesUpAndDownAndIsKeptOverARestart()
    {
        const string text = " \"The femur, or thigh bone, is the longest bone of the body.\"";
        Do("press Skeleton", "tap Femur L", "click info");
        // The info label is 365 high at the start; eight increases take it to 657.6 and one
        // decrease to 410.4, the height checked again after the restart.
        Assert.Contains("Label (2, 455, 1261, 365)" + text, Screen);

        for (int i = 0; i < 8; i++)
        {
            Do("click increasefont");
        }
        Assert.Contains("Label (2, 455, 1261, 657.6)" + text, Screen);

        Do("click decreasefont");
        Assert.Contains("Label (2, 455, 1261, 410.4)" + text, Screen);

        Do("quit");
        Restart();
        Do("press Skeleton", "tap Femur L", "click info");
        Assert.Contains("Label (2, 455, 1261, 410.4)" + text, Screen);
    }

    [Fact]
    public void SoundButtonSpeaksTheSelectedNameOnlyInEnglish()
    {
        // With nothing selected, the sound button speaks a prompt to select an object.
        Do("press Skeleton", "click sound");
        Assert.Contains("sound: playing select object", printed.ToString());

        Do("tap Femur L", "click sound");
        Assert.Contains("sound: playing femur", printed.ToString());

        Do("click english", "click french", "click closewide");
        // In French the sound button is not drawn at all.
        Assert.DoesNotContain("\"sound\"", Screen);
    }

    [Fact]
    public void EachOrganSystemLoadsInStagesUnderABarAndUnloads()
    {
        string[] groups = { "Muscular/leg/", "Circulatory/heart/", "Digestive/canal/", "Nervous/central/", "Respiratory/lung/", "Urogenital/urinary/" };
        Do("press Skeleton", "click layer");
        for (int i = 0; i < groups.Length; i++)
        {
            if (i == 5)
                Do("drag 640 100 640 150");   // scrolls the page so the sixth row shows
            // Each pass ticks the first unticked row; the system just loaded now shows a ticked
            // box, so the next pass reaches the next system in the order of the list above.
            Do("click unCheckedIcon 1");
            // While a system loads, an empty box 1180 wide at y 455 serves as the load bar; after
            // 100 frames the system is in the model and no box is left.
            Assert.Contains("Box (50, 455, 1180, 30) \"\"", Screen);
            Do("frames 100");
            Assert.Contains("Anatomy/" + groups[i], Model);
            Assert.DoesNotContain("Box", Screen);
        }
        Assert.DoesNotContain("unCheckedIcon", Screen);

        Do("click CheckedIcon 6", "drag 640 150 640 100");
        for (int i = 0; i < 5; i++)
        {
            Do("click CheckedIcon 1");
        }
        foreach (string g in groups)
        {
            // Cutting each prefix after its first slash, Muscular/leg/ becomes Muscular/, so the
            // check covers every part of the unloaded system.
            Assert.DoesNotContain(g.Substring(0, g.IndexOf('/') + 1), Model);
        }
        Assert.DoesNotContain("\"CheckedIcon\"", Screen);
    }

    [Fact]
    public void AStagedLoadKeepsTheBoxOpenEndsWhenUntickedAndMayFinishOnTheSettingsPage()
    {
        // Fifteen frames into the second row's load the box is still open, so the close button is
        // not shown.
        Do("press Skeleton", "click layer", "click unCheckedIcon 2", "frames 15");
        Assert.DoesNotContain("closewide", Screen);
        // Unticking the row mid-load ends it: after 200 more frames no circulatory part has come
        // in.
        Do("click CheckedIcon", "frames 200");
        Assert.DoesNotContain("Circulatory/", Model);

        // The settings page is opened three frames into a load and the test waits there; the load
        // goes on behind the page.
        Do("click unCheckedIcon 1", "frames 3", "click option", "frames 100");
        Do("click layer", "click unCheckedIcon 1", "frames 3", "click option", "frames 200");
        Assert.Contains("closewide", Screen);
        Assert.Contains("Muscular/leg/", Model);
        // Exactly sixteen Circulatory/ matches are expected after the load that finished behind
        // the settings page.
        Assert.Equal(16, Regex.Matches(Model, "Circulatory/").Count);
    }

    [Fact]
    public void UrogenitalSystemLoadsThePartsOfTheChosenGender()
    {
        // The Urogenital row is sixth, below the fold, so the page is scrolled first; with the
        // gender as it starts, the male parts load.
        Do("press Skeleton", "click layer", "drag 640 100 640 150", "click unCheckedIcon 6", "frames 60");
        Assert.Contains("Urogenital/internal genitalia/Prostate: Organ", Model);
        Assert.DoesNotContain("Uterus", Model);

        // Untick Urogenital, switch the gender on the settings page by its unticked option, then
        // tick the row again for the female set.
        Do("click CheckedIcon", "click closewide", "click option", "click unCheckedIcon", "click closewide",
            "click layer", "click unCheckedIcon 6", "frames 60");
        string model = Model;
        Assert.Contains("Urogenital/internal genitalia/Uterus: Organ", model);
        Assert.Contains("Urogenital/breast/Mammary gland L: Organ", model);
        Assert.DoesNotContain("Prostate", model);
    }

    [Fact]
    public void GenderSwapWhileUrogenitalIsLoadedReloadsTheOtherSet()
    {
        Do("press Skeleton", "click layer", "drag 640 100 640 150", "click unCheckedIcon 6", "frames 60",
            "click closewide", "click option", "click unCheckedIcon", "frames 60");
        string model = Model;
        Assert.Contains("Urogenital/internal genitalia/Uterus: Organ", model);
        Assert.Contains("Urogenital/breast/Mammary gland R: Organ", model);
        Assert.DoesNotContain("Prostate", model);
        Assert.DoesNotContain("Urogenital/penis/", model);

        // Clicking the other unticked option swaps back: the male set returns while the female and
        // breast parts go.
        Do("click unCheckedIcon", "frames 60");
        model = Model;
        Assert.Contains("Urogenital/penis/Glans penis: Organ", model);
        Assert.DoesNotContain("Uterus", model);
        Assert.DoesNotContain("Urogenital/breast/", model);
    }

    [Fact]
    public void SavingNamesTheSlotAndARenamedSlotIsKeptOverARestart()
    {
        // Saving to an empty slot without typing names it slot plus its number.
        Do("press Skeleton", "click option", "click empty2", "click Save");
        Assert.Contains("\"slot2\"", Screen);

        // Text typed before Save becomes the slot's name.
        Do("click empty3", "type myview", "click Save");
        Assert.Contains("\"myview\"", Screen);

        Restart();
        Do("press Skeleton", "click option");
        Assert.Contains("\"slot2\"", Screen);
        Assert.Contains("\"myview\"", Screen);
        Assert.Contains("\"empty4\"", Screen);
    }

    [Fact]
    public void LoadingASlotLoadsItsSystemsFirstThenRestoresFadedHiddenAndTheView()
    {
        // Builds a state with Circulatory loaded, a faded femur, a hidden tibia and a turned,
        // zoomed view, then saves it to slot 2.
        Do("press Skeleton", "click layer", "click unCheckedIcon 2", "frames 60", "click closewide",
            "tap Femur L", "click transhalf", "tap Tibia L", "click trans", "pinch 100", "drag 500 400 600 400",
            "click option", "click empty2", "click Save");

        Do("click back", "click closewide", "click layer", "click CheckedIcon", "click closewide");
        string model = Model;
        Assert.DoesNotContain("Circulatory/", model);
        Assert.Contains("lower limb/Tibia L: Bone", model);
        Assert.EndsWith(StartView, model);

        Do("click option", "click slot2", "click Load", "frames 60");
        model = Model;
        Assert.Contains("Circulatory/heart/Left ventricle: Organ", model);
        Assert.Contains("lower limb/Femur L: Transparency", model);
        Assert.DoesNotContain("Tibia L:", model);
        // The view matches the saved one: the 100-pixel drag gave y 150 and the pinch gave z -4.
        Assert.EndsWith("root rotation (0.0, 150.0, 0.0), camera (0.0, 0.0, -4.0)", model);
    }

    [Fact]
    public void SearchListsMatchesWithTheirSystemAndGoToLoadsSelectsFadesAndCentres()
    {
        // Two letters are too few, so no go to button appears until a third is typed.
        Do("press Skeleton", "click search", "type fe");
        Assert.DoesNotContain("go to", Screen);

        Do("type fem");
        string screen = Screen;
        // Each match is listed after its system's initial: S. for Skeletal, M. for Muscular, C.
        // for Circulatory.
        Assert.Matches("\"S\\.\"\\s+Label [^\"]*\"Femur L\"", screen);
        Assert.Matches("\"M\\.\"\\s+Label [^\"]*\"Quadriceps femoris L\"", screen);
        Assert.Matches("\"C\\.\"\\s+Label [^\"]*\"Femoral artery L\"", screen);
        Assert.Equal(8, Regex.Matches(screen, "\"go to\"").Count);

        // The fifth go to is Femoral artery L, whose system is not loaded yet; sixty frames let it
        // load, then the part is selected, Femoral artery R and Femur L fade and the camera moves
        // to it.
        Do("click go to 5", "frames 60");
        string model = Model;
        Assert.Contains("Circulatory/c. lower limb/Femoral artery L: Highlight", model);
        Assert.Contains("Circulatory/c. lower limb/Femoral artery R: Transparency", model);
        Assert.Contains("Skeletal/lower limb/Femur L: Transparency", model);
        Assert.EndsWith("camera (0.1, -0.3, -5.0)", model);
        Assert.Contains(Bar0 + "\"Femoral artery L\"", Screen);
    }

    [Fact]
    public void QuizRunsItsQuestionsChecksAnswersScoresAndLeaves()
    {
        // The bar name is yellow while a question is open, green after a right answer and red
        // after a wrong one.
        const string yellow = " RGBA(1.000, 0.920, 0.016, 1.000)", green = " RGBA(0.000, 1.000, 0.000, 1.000)", red = " RGBA(1.000, 0.000, 0.000, 1.000)";
        Do("press Skeleton", "click quiz", "click Skeletal", "click Lower body", "click Start");
        Assert.Contains(Bar0 + "\"Hip bone\"" + yellow, Screen);
        Assert.Contains("\"Quiz 1/4\"", Screen);
        Assert.DoesNotContain("Cranium", Model);

        Do("tap Hip bone L", "click Done");
        Assert.Contains(Bar0 + "\"Hip bone\"" + green, Screen);
        Assert.Contains("\"Correct\"", Screen);

        Do("click Next", "tap Tibia L", "click Done");
        Assert.Contains(Bar0 + "\"Femur\"" + red, Screen);
        Assert.Contains("\"Wrong\"", Screen);
        // A wrong answer paints the tapped part red and highlights a right one.
        Assert.Contains("Tibia L: RedMat", Model);
        Assert.Contains("Femur R: Highlight", Model);

        Do("click Next", "tap Tibia L", "click Done", "click Next");
        Assert.Contains("\"Quiz 4/4\"", Screen);
        Assert.Contains("\"Finish\"", Screen);

        // Finish on the last question only checks the answer; the Finish button stays for the
        // score.
        Do("tap Tarsals L", "click Finish");
        Assert.Contains("\"Correct\"", Screen);
        Assert.Contains("\"Finish\"", Screen);

        Do("click Finish");
        Assert.Contains("<color=#ffff00ff>Pass</color> You scored 3 out of 4", Screen);

        Do("click Leave");
        Assert.DoesNotContain("Leave", Screen);
        Assert.DoesNotContain(Bar0, Screen);
        string model = Model;
        Assert.Contains("skull/Cranium: Bone", model);
        Assert.Contains("lower limb/Tibia L: Bone", model);
        Assert.EndsWith(StartView, model);
    }

    [Fact]
    public void HelpPageShowsTheHelpLabelsAndIsOnlyOfferedWithNoBoxOpen()
    {
        Do("press Skeleton", "click help");
        string screen = Screen;
        Assert.Contains("\"Help\"", screen);
        Assert.Contains("\"Touch controls\"", screen);
        Assert.Contains("\"Tap a part to select it, and tap it again to deselect it.\"", screen);
        Assert.Contains("\"Side buttons\"", screen);
        Assert.Contains("\"Reset: show everything and go back to the start view.\"", screen);
        Assert.Contains("\"Search: find a part by typing three letters or more.\"", screen);
        Assert.Contains("\"Groups\"", screen);

        Do("click closewide", "click search");
        // With the search box open, the help button is not offered.
        Assert.DoesNotContain("\"help\"", Screen);
    }

    [Fact]
    public void ViewerLanguagePageChangesTheMenuLabelsAndIsKeptAtOnce()
    {
        // The language page reached from the viewer stores the choice at once, so Restart needs no
        // quit first, unlike the start-menu test.
        Do("press Skeleton", "click english", "click german", "click closewide", "click close");
        Assert.Contains("menu: [Skelett] [Muskel] [Gehirn]", Screen);
        Assert.Contains("flag: flag DE", Screen);

        Restart();
        Assert.Contains("menu: [Skelett] [Muskel] [Gehirn]", Screen);
    }

    [Fact]
    public void CloseGoesBackToTheMenuHidesTheEarAndResetsTheView()
    {
        Do("press Ear", "drag 600 500 700 550", "pinch 100");
        Assert.Contains("ear/inner ear/Cochlea", Model);

        Do("click close");
        Assert.StartsWith("menu: [Skeleton]", Screen);
        Assert.DoesNotContain("\"close\"", Screen);
        string model = Model;
        // Close takes every ear part out of the model.
        Assert.DoesNotContain("ear/", model);
        Assert.EndsWith(StartView, model);
    }
}
