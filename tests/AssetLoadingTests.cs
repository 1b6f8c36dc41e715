/*
 * Exercises the asset pipeline against throwaway directories and a loopback web server: reading
 * the app config bundle, checking file digests, diffing two configs, loading bundles with their
 * dependencies, blocking and HTTP loads, resumable downloads and the encrypted table store. Each
 * test starts from a fresh temporary root that the constructor points the application paths at,
 * and Dispose puts the old paths back and deletes the root. Bundles here are JSON objects whose
 * keys are asset names, written by the Bundle and Config helpers. Asynchronous work only advances
 * when RunUntil or a test steps the frame loop.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

/// <summary>
/// Sharing the collection with the control tests makes these tests run one at a time, which they
/// need because the frame loop, the Application paths and the loader statics are all global.
/// </summary>
[Collection("Engine")]
public class AssetLoadingTests : IDisposable
{
    /// <summary>
    /// A new GUID per test instance, so parallel runs or leftovers from a failed run never share a
    /// directory.
    /// </summary>
    readonly string root = Path.Combine(Path.GetTempPath(), "assets-" + Guid.NewGuid().ToString("N"));
    /// <summary>
    /// Read in the constructor after dataPath is redirected, so it lies under the temporary root.
    /// </summary>
    readonly string streaming;
    /// <summary>
    /// Holds only the condition text of each log message; tests look for an expected error in it.
    /// </summary>
    readonly List<string> log = new List<string>();
    readonly Application.LogCallback onLog;
    /// <summary>
    /// Field initializers run before the constructor body, so this captures the real paths before
    /// they are overwritten; Dispose restores them from here.
    /// </summary>
    readonly string[] paths = { Application.dataPath, Application.persistentDataPath };

    public AssetLoadingTests()
    {
        FrameLoop.Reset();
        // The streaming path is derived from dataPath, so this assignment must come before it is
        // read.
        Application.dataPath = Path.Combine(root, "data");
        Application.persistentDataPath = Path.Combine(root, "persistent");
        streaming = Application.streamingAssetsPath;
        Directory.CreateDirectory(streaming);
        // The directory holding updated bundles, which the loader prefers over the streaming copy.
        Directory.CreateDirectory(AssetBundlePathDefine.deCompressPath);
        // Locked because the callback can be raised while another thread is adding to the list.
        onLog = (c, s, t) => { lock (log) log.Add(c); };
        Application.logMessageReceived += onLog;
        // Cleared so each test begins without a config loaded by an earlier test.
        AppConfig.instance = null;
        AtlasRelative.Init();
    }

    public void Dispose()
    {
        Application.logMessageReceived -= onLog;
        FrameLoop.Reset();
        Application.dataPath = paths[0];
        Application.persistentDataPath = paths[1];
        // Recursive, removing every bundle, download and table a test wrote.
        Directory.Delete(root, true);
    }

    /// <summary>
    /// Every bundle file is named this way, so tests and configs must use Ab rather than the bare
    /// name.
    /// </summary>
    static string Ab(string name) { return SlothALG.EncodeHexString(name) + ".ab"; }

    static void Bundle(string dir, string name, object assets)
    {
        // The whole object is serialized as the bundle's content; its top-level keys become the
        // asset names.
        File.WriteAllText(Path.Combine(dir, Ab(name)), JsonSerializer.Serialize(assets));
    }

    static string Png(int w, int h)
    {
        // Base64, so the image can sit inside a JSON bundle as a string or be written back as
        // bytes.
        return Convert.ToBase64String(new Texture2D(w, h).EncodeToPNG());
    }

    // The appconfig bundle: bundles[i] depends on the indices in info[i] (itself included).
    static void Config(string dir, string[] bundles, int[][] info, string[] md5 = null, string[] luas = null, string[] luaMd5s = null)
    {
        // Missing digests default to empty strings and every size is 1; each dependency list is
        // wrapped as an object with a depend field.
        Bundle(dir, "appconfig", new Dictionary<string, object>
        {
            ["appconfig"] = new
            {
                version = "1.0.3",
                depends = new
                {
                    abs = bundles.Select(Ab),
                    md5 = md5 ?? bundles.Select(b => "").ToArray(),
                    sizes = bundles.Select(b => 1),
                    info = info.Select(d => new { depend = d }),
                    luas = luas ?? new string[0],
                    luaMd5s = luaMd5s ?? new string[0],
                    luaSizes = (luas ?? new string[0]).Select(l => 1),
                },
            },
        });
    }

    /// <summary>
    /// Pumps frames every 10 ms until the condition holds, giving up after 20 seconds so a broken
    /// load fails the test instead of hanging it.
    /// </summary>
    static void RunUntil(Func<bool> done)
    {
        DateTime end = DateTime.UtcNow.AddSeconds(20);
        while (!done() && DateTime.UtcNow < end)
        {
            FrameLoop.Step();
            Thread.Sleep(10);
        }
        Assert.True(done());
    }

    /// <summary>
    /// Without a bundle Init leaves instance null and logs the error; once the bundle and ver.txt
    /// exist it reads the version, the dependency list and the channel.
    /// </summary>
    [Fact]
    public void AppConfigReadsItsBundleAndTheChannel()
    {
        AppConfig.Init();
        Assert.Null(AppConfig.instance);
        Assert.Contains(log, l => l.Contains("Can not read app config"));

        Config(streaming, new[] { "ui" }, new[] { new[] { 0 } });
        File.WriteAllText(Path.Combine(streaming, "ver.txt"), "{\"channel\":\"taptap\"}");
        AppConfig.Init();
        Assert.Equal("1.0.3", AppConfig.instance.version);
        Assert.Equal(new[] { Ab("ui") }, AppConfig.instance.depends.abs);
        Assert.Equal("taptap", AppConfig.GetChannel());
    }

    /// <summary>
    /// VerifyAssets passes while both the bundle and the script match their listed digests and
    /// fails as soon as one file's content changes.
    /// </summary>
    [Fact]
    public void VerifyAssetsChecksTheListedMd5s()
    {
        string dir = Path.Combine(root, "update");
        Directory.CreateDirectory(dir);
        File.WriteAllText(Path.Combine(dir, Ab("ui")), "{}");
        File.WriteAllText(Path.Combine(dir, "main.bytes"), "print(1)");
        string Md5(string f) { return CryptographHelper.Md5Bytes(File.ReadAllBytes(Path.Combine(dir, f))); }
        // Pins the helper's output for the two-byte content written above, so the digest put into
        // the config is a known value.
        Assert.Equal("99914b932bd37a50b983c5e7c90ae93b", Md5(Ab("ui")));
        Config(dir, new[] { "ui" }, new[] { new[] { 0 } }, new[] { Md5(Ab("ui")) }, new[] { "main.bytes" }, new[] { Md5("main.bytes") });
        Assert.True(AppConfig.VerifyAssets(dir));

        // Same length, different content, so only the digest can reveal the change.
        File.WriteAllText(Path.Combine(dir, "main.bytes"), "print(2)");
        Assert.False(AppConfig.VerifyAssets(dir));
    }

    /// <summary>
    /// Compare reports what differs in the other config: a.ab has the same digest and is left out,
    /// b.ab (2 to 3) and m.bytes (9 to 8) changed, cc.ab and nn.bytes are new, and the appconfig
    /// bundle is always appended.
    /// </summary>
    [Fact]
    public void CompareListsNewAndChangedFiles()
    {
        // Sizes come from name lengths: a bundle costs its name length times 100 and a script its
        // name length, so each expected size can be traced.
        AppConfig Cfg(string[] abs, string[] md5, string[] luas, string[] luaMd5s)
        {
            AppConfig c = ScriptableObject.CreateInstance<AppConfig>();
            c.depends = new AppConfigABDepends
            {
                abs = abs.ToList(), md5 = md5.ToList(), sizes = abs.Select(a => a.Length * 100).ToList(),
                luas = luas.ToList(), luaMd5s = luaMd5s.ToList(), luaSizes = luas.Select(l => l.Length).ToList(),
            };
            return c;
        }
        AppConfig mine = Cfg(new[] { "a.ab", "b.ab" }, new[] { "1", "2" }, new[] { "m.bytes" }, new[] { "9" });
        AppConfig other = Cfg(new[] { "a.ab", "b.ab", "cc.ab" }, new[] { "1", "3", "4" }, new[] { "m.bytes", "nn.bytes" }, new[] { "8", "7" });
        AppConfigCompareResult r = mine.Compare(other);
        Assert.Equal(new[] { "b.ab", "cc.ab", "m.bytes", "nn.bytes", Ab("appconfig") }, r.files);
        // The sizes come from the other config: b.ab 4 x 100 = 400, cc.ab 5 x 100 = 500, m.bytes
        // 7, nn.bytes 8, then 10000 for the appconfig bundle.
        Assert.Equal(new[] { 400, 500, 7, 8, 10000 }, r.sizes);
        // 400 + 500 + 7 + 8 + 10000 = 10915.
        Assert.Equal(10915, r.total);
    }

    /// <summary>
    /// Covers the updated-copy preference, sharing of one loaded asset, reference-counted unloading
    /// of a bundle and its dependency, and sprite lookup through the atlas map.
    /// </summary>
    [Fact]
    public void LoaderLoadsAfterDependenciesSharesAndReleases()
    {
        // ui depends on common and on itself; atlas_a stands alone.
        Config(streaming, new[] { "common", "ui", "atlas_a" }, new[] { new[] { 0 }, new[] { 0, 1 }, new[] { 2 } });
        Bundle(streaming, "common", new { common = "shared" });
        Bundle(streaming, "ui", new { ui = "old" });
        // The same bundle under the updated-bundle directory, so the expected text shows which
        // copy won.
        Bundle(AssetBundlePathDefine.deCompressPath, "ui", new { ui = "updated" });
        // Maps the sprite name icon to the atlas_a bundle that holds it.
        Bundle(streaming, "atlasrelative", new { atlasrelative = new { sprites = new[] { "icon" }, atlases = new[] { "atlas_a" } } });
        Bundle(streaming, "atlas_a", new { icon = Png(4, 2) });
        AppConfig.Init();
        AtlasRelative.Init();

        Object a = null, b = null;
        bool missing = false;
        // Two loads of the same asset before any frame runs; both must end up with one object.
        Loader.LoadAsset("ui", o => a = o, null);
        Loader.LoadAsset("ui", o => b = o, null);
        // An unknown name fails at once, before any frame is stepped.
        Loader.LoadAsset("nothing", o => { }, () => missing = true);
        Assert.True(missing);
        RunUntil(() => a != null && b != null);
        Assert.Same(a, b);
        Assert.Equal("updated", ((TextAsset)a).text);

        Dictionary<string, ABCache> abMap = AssetBundleManager.instance.abMap;
        Assert.True(abMap.ContainsKey(Ab("common")));
        // The first unload leaves ui loaded because the second load still holds it; removal
        // happens on the next frame.
        Loader.UnLoadAsset(a);
        FrameLoop.Step();
        Assert.True(abMap.ContainsKey(Ab("ui")));
        Loader.UnLoadAsset(b);
        FrameLoop.Step();
        Assert.False(abMap.ContainsKey(Ab("ui")));
        Assert.False(abMap.ContainsKey(Ab("common")));
        // The shared asset is destroyed along with its bundle, so Unity's null check reports
        // false.
        Assert.False((bool)a);

        // Two loads unloaded in the same frame: the dependency is let go with them.
        int completes = 0;
        Loader.LoadAssetBundle("ui.ab", ab => completes++, null);
        Loader.LoadAssetBundle("ui.ab", ab => completes++, null);
        RunUntil(() => completes == 2);
        // Both references released in one frame must still drop ui and its dependency common
        // together.
        AssetBundleManager.instance.UnLoadAB(Ab("ui"));
        AssetBundleManager.instance.UnLoadAB(Ab("ui"));
        FrameLoop.Step();
        Assert.False(abMap.ContainsKey(Ab("ui")));
        Assert.False(abMap.ContainsKey(Ab("common")));

        Sprite icon = null;
        // Requested as a Sprite, the name resolves to atlas_a through the atlas map and loads that
        // bundle.
        Loader.LoadAsset("icon", o => icon = (Sprite)o, null, typeof(Sprite));
        RunUntil(() => icon != null);
        Assert.Equal(4, icon.texture.width);
        Assert.True(abMap.ContainsKey(Ab("atlas_a")));
    }

    /// <summary>
    /// Blocking calls take a bundle name, a bundle path or a file path, and the text, bytes and
    /// texture calls also take a URL.
    /// </summary>
    [Fact]
    public void BlockingLoadsReadFilesAndUrls()
    {
        Bundle(streaming, "notice", new { notice = "hi" });
        string png = Path.Combine(root, "p.png");
        File.WriteAllBytes(png, Convert.FromBase64String(Png(3, 5)));
        File.WriteAllText(Path.Combine(root, "t.txt"), "text");
        Assert.Equal("hi", Loader.BlockLoadAsset<TextAsset>("notice").text);
        Assert.Equal("hi", Loader.BlockLoadAssetWithPath<TextAsset>(Path.Combine(streaming, Ab("notice")), "notice").text);
        // A missing bundle yields null rather than an exception.
        Assert.Null(Loader.BlockLoadAsset<TextAsset>("absent"));
        Assert.Equal("text", Loader.BlockLoadText(Path.Combine(root, "t.txt")));
        // The file holds the four characters of "text".
        Assert.Equal(4, Loader.BlockLoadBytes(Path.Combine(root, "t.txt")).Length);
        Assert.Equal(5, Loader.BlockLoadTexture(png).height);

        using (Loopback web = new Loopback(Serve))
        {
            Assert.Equal("hello", Loader.BlockLoadText(web.url + "a.txt"));
            Assert.Equal(5, Loader.BlockLoadBytes(web.url + "a.txt").Length);
            Assert.Equal(5, Loader.BlockLoadTexture(web.url + "p.png").height);
            // The server answers 404 for unknown paths, which comes back as null.
            Assert.Null(Loader.BlockLoadText(web.url + "none"));

            Sprite s = null;
            bool failed = false;
            // Asynchronous loads of a URL as a Sprite report failure through the second callback.
            Loader.LoadAsset(web.url + "p.png", o => s = (Sprite)o, null, typeof(Sprite));
            Loader.LoadAsset(web.url + "none.png", o => { }, () => failed = true, typeof(Sprite));
            RunUntil(() => s != null && failed);
            // The expected pivot is half of the 3 x 5 image, its centre in pixels.
            Assert.Equal(new Vector2(1.5f, 2.5f), s.pivot);
        }
    }

    /// <summary>
    /// The first host is a port with nothing listening, so every request must fail there and then
    /// succeed on the live server.
    /// </summary>
    [Fact]
    public void HttpLoaderFallsBackToTheNextHost()
    {
        using (Loopback web = new Loopback(Serve))
        {
            string[] hosts = { "http://127.0.0.1:" + Loopback.FreePort() + "/", web.url };
            string text = null, posted = null;
            byte[] bytes = null;
            AssetBundle ab = null;
            bool saved = false, allFailed = false;
            WWWForm form = new WWWForm();
            form.AddField("id", "7");
            // The dl directory is not created beforehand, so DownloadTo has to create it.
            string to = Path.Combine(root, "dl", "a.txt");
            HTTPLoader.LoadString(hosts, "a.txt", null, s => text = s, null);
            // Posting the form to the echo path returns the encoded field.
            HTTPLoader.LoadString(hosts, "echo", form, s => posted = s, null);
            HTTPLoader.LoadBytes(hosts, "a.txt", b => bytes = b, null);
            HTTPLoader.LoadAssetBundle(hosts, "b.ab", x => ab = x, null);
            HTTPLoader.DownloadTo(hosts, "a.txt", to, () => saved = true, null);
            // With only the dead host the failure callback fires, and a null success callback is
            // tolerated.
            HTTPLoader.LoadString(new[] { hosts[0] }, "a.txt", null, null, () => allFailed = true);
            RunUntil(() => text != null && posted != null && bytes != null && ab != null && saved && allFailed);
            Assert.Equal("hello", text);
            Assert.Equal("id=7", posted);
            Assert.Equal(5, bytes.Length);
            Assert.Equal("x", ab.LoadAsset<TextAsset>("t").text);
            Assert.Equal("hello", File.ReadAllText(to));
        }
    }

    /// <summary>
    /// A download whose first full request is cut off half way must resume with a Range request and
    /// produce the whole file; a file whose length request fails still downloads.
    /// </summary>
    [Fact]
    public void BreakPointLoaderResumesWithARange()
    {
        // 100000 bytes of a repeating pattern, so a wrongly placed resumed chunk would not compare
        // equal.
        byte[] file = Enumerable.Range(0, 100000).Select(i => (byte)(i * 7)).ToArray();
        int smallAsked = 0;
        using (Loopback web = new Loopback(c =>
        {
            if (c.Request.Url.AbsolutePath == "/small.bin")
            {
                // The first request, Init's length request, fails.
                c.Response.StatusCode = smallAsked++ == 0 ? 500 : 200;
                if (c.Response.StatusCode == 200) { c.Response.ContentLength64 = 1000; c.Response.OutputStream.Write(file, 0, 1000); }
                c.Response.Close();
                return;
            }
            string range = c.Request.Headers["Range"];
            // A header such as bytes=50000- gives 50000: the first six characters are dropped and
            // the trailing dash trimmed.
            int from = range == null ? 0 : int.Parse(range.Substring(6).TrimEnd('-'));
            c.Response.StatusCode = range == null ? 200 : 206;
            // The declared length is the full remainder even when only half is written, so the
            // client sees a short read.
            c.Response.ContentLength64 = file.Length - from;
            // Without a range the connection drops half way.
            c.Response.OutputStream.Write(file, from, range == null ? file.Length / 2 : file.Length - from);
            c.Response.OutputStream.Flush();
            // The pause lets the client take the written half before the connection is aborted.
            if (range == null) { Thread.Sleep(200); c.Response.Abort(); } else c.Response.Close();
        }))
        {
            HTTPBreakPointLoader d = new GameObject("dl").AddComponent<HTTPBreakPointLoader>();
            d.url = web.url + "big.bin";
            d.to = Path.Combine(root, "dl", "big.bin");
            float last = 0;
            int retries = 0;
            bool done = false;
            d.progress = p => last = p;
            d.retryEvent = (n, max) => retries = n;
            d.suc = () => done = true;
            d.Init();
            // Init runs synchronously and reports the full 100000 bytes, although every unranged
            // response is cut off.
            Assert.Equal(file.Length, d.totalSize);
            d.BeginLoad();
            RunUntil(() => done);
            Assert.Equal(file, File.ReadAllBytes(d.to));
            // One retry: the cut-off transfer followed by the ranged request that completes it.
            Assert.Equal(1, retries);
            Assert.True(last > 0);
            // Recorded by the server as method, path and Range header, proving a resumed request
            // was sent.
            Assert.Contains(web.seen, r => r.StartsWith("GET /big.bin bytes="));

            HTTPBreakPointLoader small = new GameObject("dl2").AddComponent<HTTPBreakPointLoader>();
            small.url = web.url + "small.bin";
            small.to = Path.Combine(root, "dl", "small.bin");
            bool smallDone = false;
            small.suc = () => smallDone = true;
            small.Init();
            // The failed length request leaves totalSize at -1, yet the download below still
            // completes.
            Assert.Equal(-1, small.totalSize);
            small.BeginLoad();
            RunUntil(() => smallDone);
            Assert.Equal(file.Take(1000), File.ReadAllBytes(small.to));
        }
    }

    /// <summary>
    /// Tables are saved encrypted under the persistent path, survive a reset of the statics as a
    /// new run would, and are removed by DeleteTable.
    /// </summary>
    [Fact]
    public void MiniSqlKeepsEncryptedTables()
    {
        Hashtable t = MiniSQL.GetTable("player");
        t["gold"] = 5.0;
        MiniSQL.SaveTable(t);
        string path = Path.Combine(Application.persistentDataPath, "mini_sql", "v1", "player.dat");
        string raw = File.ReadAllText(path);
        // Neither the key nor its value appear in plain form; decrypting with the MiniSQL key
        // shows them.
        Assert.DoesNotContain("gold", raw);
        Assert.Contains("\"gold\"", CustomCryptograph.Decrypt(raw, "MiniSQL"));

        // A new run: the statics start empty again.
        foreach (string f in new[] { "map", "_rootPath" })
        {
            // Clearing the cached tables and root path forces the next GetTable to read the file
            // back from disk.
            FieldInfo fi = typeof(MiniSQL).GetField(f, BindingFlags.Static | BindingFlags.NonPublic);
            fi.SetValue(null, f == "map" ? new Dictionary<string, Hashtable>() : null);
        }
        Assert.Equal(5.0, MiniSQL.GetTable("player")["gold"]);
        new GameObject("sql").AddComponent<MiniSQL>().DeleteTable("player");
        Assert.False(File.Exists(path));
        Assert.Null(MiniSQL.GetTable("player")["gold"]);
        // Cleared so a value computed under this test's temporary root, which Dispose deletes, is
        // not carried into later tests.
        typeof(MiniSQL).GetField("_rootPath", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
    }

    /// <summary>
    /// Fixed routes for the web tests; any other path gets a 404 with an empty body.
    /// </summary>
    static void Serve(HttpListenerContext c)
    {
        string path = c.Request.Url.AbsolutePath;
        // echo returns the request body one byte per character, enough for the ASCII form data.
        byte[] body = path == "/a.txt" ? Encoding.UTF8.GetBytes("hello")
            : path == "/echo" ? new StreamReader(c.Request.InputStream).ReadToEnd().Select(ch => (byte)ch).ToArray()
            : path == "/b.ab" ? Encoding.UTF8.GetBytes("{\"t\":\"x\"}")
            : path == "/p.png" ? Convert.FromBase64String(Png(3, 5))
            : null;
        c.Response.StatusCode = body == null ? 404 : 200;
        c.Response.Close(body ?? new byte[0], false);
    }

    // A loopback web server for one test; it closes itself after a minute at most.
    sealed class Loopback : IDisposable
    {
        readonly HttpListener listener = new HttpListener();
        /// <summary>
        /// Chosen when the instance is created, so the URL is known before the listener starts.
        /// </summary>
        public readonly string url = "http://127.0.0.1:" + FreePort() + "/";
        public readonly List<string> seen = new List<string>();

        /// <summary>
        /// Binding port 0 lets the OS pick a free port; the listener is stopped at once and only
        /// the number kept.
        /// </summary>
        public static int FreePort()
        {
            TcpListener t = new TcpListener(IPAddress.Loopback, 0);
            t.Start();
            int port = ((IPEndPoint)t.LocalEndpoint).Port;
            t.Stop();
            return port;
        }

        public Loopback(Action<HttpListenerContext> handle)
        {
            listener.Prefixes.Add(url);
            listener.Start();
            // A timer that closes the listener if Dispose is never reached.
            Task.Delay(60000).ContinueWith(_ => listener.Close());
            Task.Run(async () =>
            {
                while (listener.IsListening)
                {
                    HttpListenerContext c;
                    // GetContextAsync throws once the listener is closed, which ends the loop.
                    try { c = await listener.GetContextAsync(); } catch (Exception) { return; }
                    // Each request is logged before it is handled, so tests can assert on requests
                    // whose handling failed.
                    lock (seen) seen.Add(c.Request.HttpMethod + " " + c.Request.Url.AbsolutePath + " " + c.Request.Headers["Range"]);
                    // Handlers run on their own tasks so a slow one, like the aborting download,
                    // doesn't block others; their exceptions are swallowed.
                    _ = Task.Run(() => { try { handle(c); } catch (Exception) { } });
                }
            });
        }

        public void Dispose() { listener.Close(); }
    }
}
