/*
 * Exercises the engine's core helpers: binary message writing and reading, string and byte
 * encryption, emoji markers, Bezier paths, hex and plane math, hashes, object pools, singletons,
 * coroutine waits, named curves and the player's entry point. The constructor and Dispose both
 * call FrameLoop.Reset, so each fact starts with a fresh frame count, scene and statics, and the
 * Engine collection stops other engine tests from running alongside. Facts that need time to pass
 * advance it themselves with FrameLoop.Step or FrameLoop.Run.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>
/// Counts its SingtonInit calls, so the singleton fact can check that the manager initialises each
/// new instance once.
/// </summary>
public class CountedSington : MonoBehaviour, ISington
{
    public int inits;
    public void SingtonInit() { inits++; }
}

[Collection("Engine")]
public class CoreTests : IDisposable
{
    public CoreTests() { FrameLoop.Reset(); }
    public void Dispose() { FrameLoop.Reset(); }
    static void Near(Vector3 expected, Vector3 actual) { Assert.True(expected == actual, expected + " != " + actual); }

    [Fact]
    public void BinaryMessageRoundTrips()
    {
        var w = new ByteArrayWriter();
        w.WriteInt(0x01020304); w.WriteShort(-2); w.WriteFloat(1.5f); w.WriteUTF("héllo 世界"); w.WriteByte(7);
        // The reader shows what WriteLength adds: a leading 4-byte int whose value counts every
        // byte after it, so it equals data.Length - 4.
        w.WriteLength();
        byte[] data = w.Finish();
        var r = new ByteArrayReader();
        r.SetData(data);
        Assert.Equal(data.Length - 4, r.ReadInt());
        // Reading the first int back as raw bytes gives 1, 2, 3, 4, which pins the byte order as
        // most significant byte first.
        Assert.Equal(new byte[] { 1, 2, 3, 4 }, r.ReadBytes(4));
        Assert.Equal(-2, r.ReadShort());
        Assert.Equal(1.5f, r.ReadFloat());
        Assert.Equal("héllo 世界", r.ReadUTF());
        Assert.Equal(7, r.ReadByte());
        // index ends at data.Length, so nothing written is left unread after the final byte.
        Assert.Equal(data.Length, r.index);
    }

    [Fact]
    public void CryptographRoundTrips()
    {
        string enc = CustomCryptograph.Encrypt("local a = '中文'", "k3y");
        Assert.NotEqual(Convert.ToBase64String(Encoding.UTF8.GetBytes("local a = '中文'")), enc);
        Assert.Equal("local a = '中文'", CustomCryptograph.DecryptLua(enc, "k3y"));
        byte[] bs = { 0, 1, 2, 250, 255 };
        // The byte overloads work in place on the array they are given.
        CustomCryptograph.Encrypt(bs, "key");
        // The first byte, 0, becomes 'k' ^ 0, so it is XORed with the key's first character.
        Assert.Equal((byte)('k' ^ 0), bs[0]);
        CustomCryptograph.Decrypt(bs, "key");
        Assert.Equal(new byte[] { 0, 1, 2, 250, 255 }, bs);
    }

    [Fact]
    public void EmojiBecomeMarkersAndStars()
    {
        var d = EmojiDecoder.instance;
        // An emoji outside the BMP becomes a marker holding the hex of its two UTF-16 code units
        // between ≙ signs: U+1F600 is D83D DE00.
        Assert.Equal("a≙d83dde00≙b", d.EncodeEmoji("a\U0001F600b"));
        Assert.Equal("≙00a9≙x", d.EncodeEmoji("\u00A9x"));
        // U+1F9C0 gets no marker and becomes a star instead, so only some emoji are turned into
        // markers.
        Assert.Equal("x*y", d.EncodeEmoji("x\U0001F9C0y"));
        // The emoji and the keycap pair '1' + U+20E3 each collapse to one star.
        Assert.Equal("a*b*", EmojiDecoder.FinalFormatEmoji("a\U0001F600b1\u20E3"));
        Assert.True(EmojiDecoder.ContainsEmoji("hi \u2600"));
        Assert.False(EmojiDecoder.ContainsEmoji("普通文字 abc"));
    }

    [Fact]
    public void BezierPointsAndDirections()
    {
        var q = new Bezier(Vector3.zero, new Vector3(1, 2, 0), new Vector3(2, 0, 0));
        Near(new Vector3(1, 1, 0), q.GetPointAtTime(0.5f));
        // The quadratic's derivative at 0.5 is (1,2) + (1,-2) = (2,0), so the direction points
        // along +x.
        Assert.True(Vector3.Angle(Vector3.right, q.GetDir(0.5f)) < 0.1f);
        var g = new BezierGroup();
        g.AddBezier(new Bezier(Vector3.zero, new Vector3(3, 0, 0)));
        g.AddBezier(new Bezier(new Vector3(3, 0, 0), new Vector3(3, 0, 0)));
        g.AddBezier(new Bezier(new Vector3(3, 0, 0), new Vector3(3, 1, 0)));
        g.CalLenth();
        // The zero-length middle segment is not kept, leaving the 3-long and 1-long pieces: 4 in
        // all.
        Assert.Equal(2, g.beziers.Count);
        Assert.Equal(4f, g.length, 4);
        // Time maps to distance along the whole group: 0.5 × 4 = 2 lands on the first piece at x
        // 2, while 0.875 × 4 = 3.5 lands half-way up the second.
        Near(new Vector3(2, 0, 0), g.GetPointAtTime(0.5f));
        Near(new Vector3(3, 0.5f, 0), g.GetPointAtTime(0.875f));
        Near(Vector3.up, g.GetDir(0.9f));
    }

    [Fact]
    public void SlothHexAndPlaneHelpers()
    {
        Assert.Equal("4241", SlothALG.EncodeHexString("AB"));
        Assert.Equal("ui/main_1.u3d", SlothALG.DecodeHexString(SlothALG.EncodeHexString("ui/main_1.u3d")));
        // Falling 10 in y along (0,-1,1) also moves 10 in z, so the ray meets the plane at
        // (0,0,10).
        Near(new Vector3(0, 0, 10), SlothMath.GetPlaneCrossPoint(new Ray(new Vector3(0, 10, 0), new Vector3(0, -1, 1)), 0));
        var cam = new GameObject("cam").AddComponent<Camera>();
        cam.fieldOfView = 90; cam.aspect = 1;
        cam.transform.position = new Vector3(0, 10, 0);
        cam.transform.rotation = Quaternion.Euler(90, 0, 0);
        // Looking straight down from a height of 10 with a 90° field of view, the half-extent is
        // 10 × tan 45° = 10, so the rect runs from -10 to 10.
        Rect r = SlothMath.GetCameraToPlaneRect(cam, 0);
        Assert.Equal(-10f, r.x, 3); Assert.Equal(-10f, r.y, 3);
        Assert.Equal(20f, r.width, 3); Assert.Equal(20f, r.height, 3);
    }

    [Fact]
    public void UtilityHashes()
    {
        Assert.Equal(18652613, GUtility.HashString(""));
        Assert.Equal(GUtility.HashString("abc"), GUtility.HashString("abc"));
        Assert.NotEqual(GUtility.HashString("abc"), GUtility.HashString("abd"));
        Assert.Equal("900150983cd24fb0d6963f7d28e17f72", GUtility.Md5Sum("abc"));
        // Non-ASCII text is hashed as its UTF-8 bytes and written as lowercase hex.
        Assert.Equal(Convert.ToHexString(System.Security.Cryptography.MD5.HashData(Encoding.UTF8.GetBytes("中文"))).ToLower(), GUtility.Md5Sum("中文"));
        Assert.NotEqual(GUtility.Md5Sum("中文"), GUtility.Md5Sum("日本"));
    }

    [Fact]
    public void PoolsReuseWhatIsPushedBack()
    {
        int made = 0, cleared = 0;
        var easy = new EasyObjectPool<StringBuilder>(() => { made++; return new StringBuilder(); }, o => cleared++);
        var a = easy.Get();
        easy.PushBack(a);
        // The first Get made an object and the pushed-back one is handed out again, so only the
        // next Get makes a second.
        Assert.Same(a, easy.Get());
        easy.Get();
        easy.Clear();
        Assert.Equal(2, made); Assert.Equal(2, cleared);

        SuperObjectPool.Create<StringBuilder>(() => new StringBuilder("new"), o => ((StringBuilder)o).Clear());
        var s = SuperObjectPool.Get<StringBuilder>();
        SuperObjectPool.Push(s);
        Assert.Same(s, SuperObjectPool.Get<StringBuilder>());
        SuperObjectPool.Remove<StringBuilder>();
        // s was made holding "new" and now holds "", so the reset callback ran on it during Push
        // or Remove.
        Assert.Equal("", s.ToString());

        var l = ListPool<int>.Get();
        l.Add(3);
        ListPool<int>.Release(l);
        var l2 = ListPool<int>.Get();
        Assert.Same(l, l2);
        Assert.Empty(l2);
    }

    [Fact]
    public void SingtonsLiveUnderOneRootThatSurvivesSceneLoads()
    {
        var a = SingtonMng.GetMono<CountedSington>();
        Assert.Same(a, SingtonMng.GetMono<CountedSington>());
        Assert.Equal(1, a.inits);
        var root = a.transform.parent.GetComponent<SingtonMng>();
        Assert.Same(root, SingtonMng.GetMono<SingtonMng>());
        Assert.Same(root.transform, YieldHelper.instance.transform.parent);
        SceneManager.LoadScene(0);
        FrameLoop.Step();
        // Unity's bool conversion is false for destroyed objects, so both survived the scene load.
        Assert.True(a && root);

        SingtonMng.Destroy();
        FrameLoop.Step();
        Assert.False(a || root);
        var b = SingtonMng.GetMono<CountedSington>();
        Assert.NotSame(a, b);
        // The replacement is a new instance and is initialised once.
        Assert.Equal(1, b.inits);
    }

    [Fact]
    public void YieldHelperWaitsFixedSteps()
    {
        var frames = new List<int>();
        IEnumerator Run()
        {
            frames.Add(Time.frameCount);
            yield return null;
            frames.Add(Time.frameCount);
            yield return new WaitForSeconds(0.5f);
            frames.Add(Time.frameCount);
        }
        YieldHelper.StartYield(Run());
        FrameLoop.Run(200);
        // The first entry is taken during StartYield, at frame 0, and the yield null resumes on
        // frame 1. The 0.5 s wait then takes 0.5 / step frames; with a step of 0.02 that would be
        // 25, giving frame 26.
        int steps = (int)Math.Round(0.5 / FrameLoop.step);
        Assert.Equal(new List<int> { 0, 1, 1 + steps }, frames);
    }

    [Fact]
    public void CurvesByNameWithADefault()
    {
        var go = new GameObject("curves");
        // Inactive while the list is assigned, so the curves are in place before the component is
        // enabled.
        go.SetActive(false);
        go.AddComponent<CurveManager>().curves = new List<CurveItem> { new CurveItem { name = "double", curve = AnimationCurve.Linear(0, 0, 1, 2) } };
        go.SetActive(true);
        Assert.Equal(1f, CurveManager.GetCurveByName("double").Evaluate(0.5f), 4);
        Assert.Equal(0.15625f, CurveManager.GetCurveByName("unknown").Evaluate(0.25f), 4);
        // A null name and an unknown name both give back the same default curve instance.
        Assert.Same(CurveManager.GetCurveByName(null), CurveManager.GetCurveByName("unknown"));
    }

    [Fact]
    public void PlayerRunsFramesAndEnds()
    {
        string persistent = Path.Combine(Path.GetTempPath(), "player-test-" + Guid.NewGuid().ToString("N"));
        MethodInfo main = Assembly.Load("Player").GetType("Program").GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic);
        object rc = main.Invoke(null, new object[] { new[] { "--frames", "3", "--persistent", persistent } });
        Assert.Equal(0, rc);
        Assert.Equal(3, Time.frameCount);
        Assert.True(Directory.Exists(Application.persistentDataPath));
        // Directory.Delete without recursion throws on a non-empty directory, so this also checks
        // that the run left the folder empty.
        Directory.Delete(persistent);
    }
}
