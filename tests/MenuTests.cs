/*
 * Drives the start menu by the commands given to Do and checks the text that Screen and Model give
 * back. It covers the language box, each preset button, the staged muscle load, and the Exit and
 * rating-prompt flow. Tests that need settings kept across runs call Restart and then assert on
 * what the viewer shows without being told again.
 */
using System.Globalization;
using Xunit;

/// <summary>The start menu's jobs.</summary>
public class MenuTests : ViewerTest
{
    [Fact]
    public void LanguageBoxChangesLabelsAndFlagAndIsKeptOverARestart()
    {
        // Picking French changes two things at once, the menu labels and the flag sprite, and each
        // is checked on its own.
        Do("press Languages", "click french");
        Assert.Contains("[squelette]", Screen);
        Assert.Contains("flag: flag FR", Screen);

        // Quitting before Restart makes the checks below read the language back from what was
        // stored, not from the running menu.
        Do("quit");
        Restart();
        Assert.Contains("[squelette] [muscle]", Screen);
        Assert.Contains("flag: flag FR", Screen);
    }

    [Fact]
    public void SkeletonShowsTheViewerWithOnlyTheSkeleton()
    {
        Do("press Skeleton");
        Assert.DoesNotContain("menu:", Screen);
        Assert.Contains("\"search\"", Screen);
        Assert.Contains("Anatomy/Skeletal/lower limb/Femur L: Bone", Model);
        Assert.DoesNotContain("Muscular", Model);
    }

    [Fact]
    public void MusclesLoadTheNineGroupsInStages()
    {
        // Thirty frames is too early: the close button and the leg muscles are both absent while
        // the load is still in stages, and seventy more frames finish all nine groups.
        Do("press Muscles", "frames 30");
        Assert.DoesNotContain("closewide", Screen);
        Assert.DoesNotContain("Muscular/leg/", Model);

        Do("frames 70");
        foreach (string group in new[] { "abdomen", "back", "head", "hip", "leg", "shoulder girdle", "upper limb", "neck", "thorax" })
        {
            Assert.Contains("Anatomy/Muscular/" + group + "/", Model);
        }
        Assert.Contains("closewide", Screen);
    }

    [Theory]
    [InlineData("Brain", "Nervous/central/Brain: Organ", "Skeletal/skull/Cranium: Transparency", "Femur L", "(0.0, 0.7, -1.5)")]
    [InlineData("Heart", "Circulatory/heart/Left ventricle: Organ", "Skeletal/thorax/Sternum: Transparency", "Thoracic aorta", "(0.0, 0.3, -1.3)")]
    [InlineData("Organs", "Respiratory/lung/Lung L: Organ", "Digestive/canal/Stomach: Organ", "Cranium", "(0.0, 0.3, -2.0)")]
    [InlineData("Female", "Urogenital/internal genitalia/Uterus: Organ", "Skeletal/pelvis/Hip bone L: Transparency", "Femur L", "(0.0, 0.0, -2.0)")]
    [InlineData("Male", "Urogenital/internal genitalia/Prostate: Organ", "Skeletal/pelvis/Hip bone L: Transparency", "Femur L", "(0.0, -0.1, -1.6)")]
    [InlineData("Hand", "Skeletal/hand/Metacarpals L: Bone", "Muscular/upper limb/Brachioradialis L: Transparency", "Metacarpals R", "(0.4, -0.1, -1.2)")]
    [InlineData("Foot", "Skeletal/foot/Tarsals L: Bone", "Circulatory/c. lower limb/Femoral artery L: Organ", "Radial artery L", "(0.0, -0.6, -1.8)")]
    public void PresetViewLoadsItsSystemsThenKeepsFadesAndHidesItsParts(string label, string kept, string keptOrFaded, string hidden, string camera)
    {
        // Five frames in, the systems are still loading, so no layer button is offered; 115 more
        // frames, 120 in all, let every system finish before the model is read.
        Do("press " + label, "frames 5");
        Assert.DoesNotContain("\"layer\"", Screen);
        Do("frames 115");
        string model = Model;
        Assert.Contains(kept, model);
        Assert.Contains(keptOrFaded, model);
        // The slash before and the colon after pin the text to a whole part name in a model line,
        // so Femur L cannot match inside a longer name.
        Assert.DoesNotContain("/" + hidden + ":", model);
        Assert.Contains("root rotation (0.0, 180.0, 0.0), camera " + camera, model);
        Assert.DoesNotContain("Window", Screen);
    }

    [Fact]
    public void PresetViewReadsItsNumbersAlikeWhereTheDecimalSeparatorIsAComma()
    {
        CultureInfo culture = CultureInfo.CurrentCulture;
        // Under de-DE the decimal separator is a comma, so number text read with the current
        // culture would not parse as it does with a point.
        CultureInfo.CurrentCulture = new CultureInfo("de-DE");
        try
        {
            Do("press Brain", "frames 120");
        }
        finally
        {
            // Putting the old culture back in finally keeps de-DE from outliving a failing step.
            CultureInfo.CurrentCulture = culture;
        }
        Assert.Contains("camera (0.0, 0.7, -1.5)", Model);
    }

    [Fact]
    public void EarHidesTheSkeletonAndShowsTheEar()
    {
        Do("press Ear");
        Assert.Contains("Anatomy/ear/inner ear/Cochlea: Organ", Model);
        Assert.DoesNotContain("Skeletal", Model);
    }

    [Fact]
    public void ExitQuitsAtOnceBeforeTheFourthUse()
    {
        Assert.EndsWith("the app quit", Do("press Exit"));
    }

    [Fact]
    public void ExitAtTheFourthUseAsksForARatingAndYesOpensTheStore()
    {
        // Three rounds of Exit and Restart make the next Exit the fourth use, which raises the
        // rating prompt instead of quitting.
        for (int i = 0; i < 3; i++)
        {
            Do("press Exit");
            Restart();
        }
        Do("press Exit");
        Assert.Contains("needs your support", Screen);
        Assert.EndsWith("the app quit", Do("click yes"));
        Assert.Contains("open URL: market://details?id=com.example.anatomy3d", printed.ToString());

        Restart();
        Assert.Contains("pressed Exit; the app quit", Do("press Exit"));
    }

    [Fact]
    public void RatingPromptNoClosesItOnResumeAndQuitsAtExitWithoutOpeningTheStore()
    {
        for (int i = 0; i < 5; i++)
        {
            Do("resume");
        }
        Assert.Contains("needs your support", Screen);
        // No only closes the prompt; the app keeps running.
        Assert.DoesNotContain("the app quit", Do("click no"));
        Assert.DoesNotContain("needs your support", Screen);

        Do("press Exit");
        // Exit shows the prompt again, and No there quits without printing any URL.
        Assert.EndsWith("the app quit", Do("click no"));
        Assert.DoesNotContain("open URL", printed.ToString());
    }
}
