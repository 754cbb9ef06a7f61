/*
 * Exercises three pieces directly, without booting the game. The touch dispatcher delivers a tap
 * to an IClickable and then locks touches for as long as the click returns. The second prefs store
 * keeps its values apart from PlayerPrefs and reads them back after a host reset. The JSON writer
 * and mapper are checked against System.Text.Json and against non-JSON input.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.Json;
using MIVEFEN.LitJson;
using MIVEFEN.LitJson.Extensions;
using UnityEngine;
using Xunit;

// The game's own core classes: the touch dispatcher, the second prefs store and the JSON calls.
public class CoreClassesTests : GameTest
{
    /// <summary>
    /// Counts clicks and returns 1; the timings below show the dispatcher then stays locked for
    /// that one second.
    /// </summary>
    class CountingButton : MonoBehaviour, IClickable
    {
        public int clicks;

        public float Clicked()
        {
            clicks++;
            return 1f;
        }
    }

    [Fact]
    public void ClickerTapReachesTheClickableAndLocksUntilItsTimeHasRunOut()
    {
        GameObject camera = new GameObject("Camera");
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        // Ten units back on -z and facing +z, the camera has the button at the origin in view.
        camera.transform.position = new Vector3(0, 0, -10);
        GameObject button = new GameObject("Button");
        button.AddComponent<BoxCollider>();
        CountingButton counter = button.AddComponent<CountingButton>();
        new GameObject("Clicker").AddComponent<Clicker>();
        // One frame lets the new components start before the first tap.
        Host.Frame();

        Assert.True(Host.Tap(button));
        Assert.Equal(1, counter.clicks);
        Assert.True(Clicker.touchLock);

        // A tap during the lock is dropped, so clicks stay at 1 after 0.5 s.
        Host.Tap(button);
        Host.Run(0.5f);
        Assert.Equal(1, counter.clicks);
        Assert.True(Clicker.touchLock);

        // A further 0.5 s completes the 1 s returned by Clicked: the lock clears, lockTime returns
        // to 0, and taps reach the button again.
        Host.Run(0.5f);
        Assert.False(Clicker.touchLock);
        Assert.Equal(0f, Clicker.lockTime);
        Host.Tap(button);
        Assert.Equal(2, counter.clicks);
        Assert.Empty(Host.Exceptions);
    }

    [Fact]
    public void DistributedPrefsAreApartFromPlayerPrefsAndSavedAcrossRuns()
    {
        DistributedPrefs.Init();
        DistributedPrefs.SetInt("TutorialDone", 1);
        PlayerPrefs.SetInt("TutorialDone", 7);
        PlayerPrefs.Save();
        Assert.Equal(1, DistributedPrefs.GetInt("TutorialDone"));

        // Both stores are read back from the same folder after the reset, so each kept its own
        // "TutorialDone" value (1 and 7).
        Host.Reset(Prefs);
        DistributedPrefs.Init();
        Assert.Equal(1, DistributedPrefs.GetInt("TutorialDone"));
        Assert.Equal(5, DistributedPrefs.GetInt("Missing", 5));
        Assert.Equal(7, PlayerPrefs.GetInt("TutorialDone"));

        // Each DeleteAll clears only its own store.
        PlayerPrefs.DeleteAll();
        Assert.Equal(1, DistributedPrefs.GetInt("TutorialDone"));
        DistributedPrefs.DeleteAll();
        Assert.Equal(0, DistributedPrefs.GetInt("TutorialDone"));
    }

    [Fact]
    public void JsonWriterWritesAnObjectAndToObjectReadsAConfig()
    {
        CultureInfo culture = CultureInfo.CurrentCulture;
        // German culture formats 1.5 as "1,5", so the writer must ignore the current culture to
        // emit valid JSON numbers.
        CultureInfo.CurrentCulture = new CultureInfo("de-DE");
        JsonWriter writer = new JsonWriter();
        writer.WriteProperty("count", 42L);
        writer.WriteProperty("name", "say \"hi\"\n");
        writer.WriteProperty("on", true);
        writer.WriteProperty("ratio", 1.5);
        CultureInfo.CurrentCulture = culture;

        using (JsonDocument json = JsonDocument.Parse(writer.ToString()))
        {
            Assert.Equal(42, json.RootElement.GetProperty("count").GetInt64());
            Assert.Equal("say \"hi\"\n", json.RootElement.GetProperty("name").GetString());
            Assert.True(json.RootElement.GetProperty("on").GetBoolean());
            Assert.Equal(1.5, json.RootElement.GetProperty("ratio").GetDouble());
        }

        Dictionary<string, string> config = JsonMapper.ToObject<Dictionary<string, string>>("{\"apprater_trigger\":\"show_apprater_2\",\"apprater_enabled\":\"true\"}");
        string trigger;
        Assert.True(config.TryGetValue("apprater_trigger", out trigger));
        Assert.Equal("show_apprater_2", trigger);
        // Text that is not JSON, such as an HTML error page, must throw rather than give an empty
        // config.
        Assert.ThrowsAny<Exception>(() => JsonMapper.ToObject<Dictionary<string, string>>("<html>not found</html>"));
    }
}
